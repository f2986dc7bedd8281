/// <summary>
/// The save record that GameDataManager writes as XML. A new record holds what a first run needs.
/// </summary>
public class GameData
{
    public int gold;
    public int zuan;
    public int player_lv = 1;
    public int player_exp;
    public bool roleType;
    public int player_roleID = 1001;
    /// <summary>
    /// Five hero slots in each array; the constructor fills roledata, while roleinfo keeps its
    /// default elements.
    /// </summary>
    public Role_Info[] roleinfo = new Role_Info[5];
    public RoleData[] roledata = new RoleData[5];
    public int GuankaID = 1;
    public float GuankaCoefficient = 1f;
    /// <summary>
    /// Ninety-nine level entries; the constructor gives them IDs 1 to 99 and sets suo only on the
    /// first.
    /// </summary>
    public GuankaType[] guanka = new GuankaType[99];
    public int[] GiftPurchaseLimit = new int[16];
    /// <summary>
    /// The constructor numbers these 1 to 144 and starts each with isComplete 1.
    /// </summary>
    public AchievementSaveInfo[] achievementSaveInfo = new AchievementSaveInfo[144];
    /// <summary>
    /// itemID and itemNum run in parallel over 48 slots, and the constructor starts every slot at
    /// -1 in both arrays.
    /// </summary>
    public int[] itemID = new int[48];
    public int[] itemNum = new int[48];
    public int[] SkillBuffidIndexs = new int[15];

    public bool Xinshou;
    public bool Xinshou2;
    public int Xinshou3;
    public bool tiyan_key = true;
    public bool shouchong_key = true;
    public bool ShouChongLibaoA = true;

    public int oldTime_day;
    public int oldTime_month;
    public int oldTime_year;

    // The last check-in date must be a real date: the main menu subtracts it from today's.
    public int LastDay_Checkday = 1;
    public int LastMouth_Checkday = 1;
    public int LastYear_Checkday = 2015;
    public bool[] CheckDayCanGet = new bool[7];
    public bool[] CheckDayGeted = new bool[7];

    public int DropC_Act;
    public int Random_Act;
    public string[] SpecialPacks = { "17:0" };

    public GameData()
    {
        // RoleData is a struct, so assigning through roledata[i] changes the stored element
        // itself; every hero starts at level 1 with each of its three skill levels at 1.
        for (int i = 0; i < roledata.Length; i++)
        {
            roledata[i].Role_lv = 1;
            roledata[i].SkillLV_1 = 1;
            roledata[i].SkillLV_2 = 1;
            roledata[i].SkillLV_3 = 1;
        }
        // Only the first hero slot gets Role_suo set.
        roledata[0].Role_suo = true;
        for (int i = 0; i < guanka.Length; i++)
        {
            guanka[i].ID = i + 1;
        }
        guanka[0].suo = true;
        for (int i = 0; i < achievementSaveInfo.Length; i++)
        {
            achievementSaveInfo[i].id = i + 1;
            achievementSaveInfo[i].isComplete = 1;
        }
        for (int i = 0; i < itemID.Length; i++)
        {
            itemID[i] = -1;
            itemNum[i] = -1;
        }
    }
}
