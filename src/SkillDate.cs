/// <summary>
/// Plain value record for one skill: ID, SkillName, a sprite name, five MoShiID values, MaxLV and
/// further number and text fields, with no behaviour.
/// </summary>
public struct SkillDate
{
    public int ID;
    public string SkillName;
    public string SkillJieshao;
    public int SkillXiaoguo;
    public string SkillSpriteName;
    public float SkillLengque;
    public int MoShiID1;
    public int MoShiID2;
    public int MoShiID3;
    public int MoShiID4;
    public int MoShiID5;
    public float ShengJiXishu;
    public int MaxLV;
    public int Skillgold;
}
