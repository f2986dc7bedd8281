/// <summary>
/// Hero stats at level role_Lv: exp, atk, armor, hp, BaoJi and ShanBi.
/// </summary>
public struct Role_LvData
{
    public int role_Lv;
    public int role_Exp;
    public int role_Atk;
    public int role_Armor;
    public int role_hp;
    public float role_BaoJi;
    public float role_ShanBi;
}
