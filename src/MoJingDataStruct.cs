/// <summary>
/// A MoJing row: name, iconame, colortype, buffid, jiesuolv_role and describe.
/// </summary>
public struct MoJingDataStruct
{
    public int id;
    public string name;
    public string iconame;
    public int colortype;
    public int buffid;
    public int jiesuolv_role;
    public string describe;
}
