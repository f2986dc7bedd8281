namespace GoodsNamespace
{
    public enum LeafType
    {
        Recommended,
        Fighting,
        Bag,
        Diamond,
        No,
    }

    public enum MoneyType
    {
        Diamond,
        Rmb,
        // LoadTXT writes Diamond, the shop scripts test Zuan: one value.
        Zuan = Diamond,
    }
}
