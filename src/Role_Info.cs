/// <summary>
/// A hero's base row: sprite name, name and three skill ids, and base atk, armor, hp, hp recovery,
/// speed and gold. It also holds Role_Lvsuo, BaoJi and ShanBi with their Xishu, and coefficients
/// for attack, defence, life and each skill.
/// </summary>
public struct Role_Info
{
    public int role_id;
    public string role_Spritename;
    public string role_name;
    public int role_Atk;
    public int role_Armor;
    public int role_hp;
    public float role_hprecover;
    public int role_speed;
    public int role_skillID_1;
    public int role_skillID_2;
    public int role_skillID_3;
    public int role_gold;
    public int role_Lvsuo;
    public float role_BaoJi;
    public float role_ShanBi;
    public float role_Gongji;
    public float role_Fangyu;
    public float role_Shengming;
    public float role_BaoJiXishu;
    public float role_ShanBiXishu;
    public float role_SkillXishu_1;
    public float role_SkillXishu_2;
    public float role_SkillXishu_3;
}
