/// <summary>
/// An item row: icon and name, ItemType, UseLv, the Atk, Def and Hp it adds, BaoAward entries with
/// BoxAllPer, SuperpositionNum, UseType and Des.
/// </summary>
public struct ItemDate
{
    public struct Attribute
    {
        public int Atk;
        public int Def;
        public int Hp;
    }

    public int ID;
    public string ItemIcon;
    public string ItemName;
    public ItemNamespace.ItemType ItemType;
    public int UseLv;
    public Attribute AddAttribute;
    public ItemNamespace.BoxAward[] BaoAward;
    public float BoxAllPer;
    public string Value;
    public int BoxAbstractNum;
    public int SuperpositionNum;
    public ItemNamespace.UseType UseType;
    public string Des;
    public int BoxItemNum;
}
