/// <summary>
/// A hero's saved state: its Role_Info, exp, level, Role_suo and three skill levels.
/// </summary>
public struct RoleData
{
    public Role_Info data;
    public int Role_exp;
    public int Role_lv;
    public bool Role_suo;
    public int SkillLV_1;
    public int SkillLV_2;
    public int SkillLV_3;
}
