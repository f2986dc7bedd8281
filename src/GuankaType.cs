/// <summary>
/// A level's saved state in GameData: its ID, plus suo and tongguan flags.
/// </summary>
public struct GuankaType
{
    public int ID;
    public bool suo;
    public bool tongguan;
}
