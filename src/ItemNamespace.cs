namespace ItemNamespace
{
    public enum ItemType
    {
        Exp,
        Gold,
        Zuan,
        FixedBox,
        RandomBox,
        AchievementItem,
        FightingItem,
        Powersource,
    }

    public enum UseType
    {
        BagUse,
        AtonceUse,
        FightingUse,
        // ItemDateTiShi offers Use outside battle for this name, LoadTXT writes BagUse: one value.
        NotUse = BagUse,
    }

    public struct BoxAward
    {
        public string id;
        public int num;
        public float per;
    }
}
