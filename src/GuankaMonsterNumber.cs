/// <summary>
/// A level's monster group: Weizhi, Type and three monster id and count pairs.
/// </summary>
public struct GuankaMonsterNumber
{
    public int ID;
    public int Weizhi;
    public int Type;
    public int monsterID_1;
    public int monsterNumber_1;
    public int monsterID_2;
    public int monsterNumber_2;
    public int monsterID_3;
    public int monsterNumber_3;
}
