/// <summary>
/// A level's drops: its name, three reward ids with their counts, and monsterD and BoosD.
/// </summary>
public struct GuankaDiaoluo
{
    public int id;
    public string guankaName;
    public int jiangli1;
    public int jiangli1Num;
    public int jiangli2;
    public int jiangli2Num;
    public int jiangli3;
    public int jiangli3Num;
    public int monsterD;
    public int BoosD;
}
