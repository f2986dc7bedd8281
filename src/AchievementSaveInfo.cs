/// <summary>
/// One achievement's saved state in GameData: its id, completeNum, and isComplete held as an int.
/// </summary>
public struct AchievementSaveInfo
{
    public int id;
    public int completeNum;
    public int isComplete;
}
