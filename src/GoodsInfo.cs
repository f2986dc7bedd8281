/// <summary>
/// A shop goods entry: leaf type, money type, item id and name, count, price and bagId.
/// </summary>
public struct GoodsInfo
{
    public string id;
    public GoodsNamespace.LeafType leafType;
    public GoodsNamespace.MoneyType moneyType;
    public string itemId;
    public string itmeName;
    public int num;
    public float price;
    public string bagId;
}
