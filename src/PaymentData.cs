/// <summary>
/// A billing point of the host: its name, billing code and price.
/// </summary>
public class PaymentData
{
    public string GiftName;
    public string OrderInfo;
    public long Price;
}
