/// <summary>
/// An achievement entry: its leaf and achievement types, a number, and a reward item with its
/// count.
/// </summary>
public struct AchievementDate
{
    public int id;
    public AchievementNamespace.LeafType leafType;
    public string des;
    public AchievementNamespace.AchievementType achievementType;
    public int number;
    public int rewardItem;
    public int rewardNum;
}
