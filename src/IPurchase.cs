/// <summary>
/// A listener that PurchaseManager tells of a paid or failed bill.
/// </summary>
public interface IPurchase
{
    void onPurchaseSuccessed(int type);

    void onPurchaseFailed();
}
