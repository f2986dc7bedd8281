/*
 * Holds the game's runtime state: currencies, player and role levels, stage progress, inventory
 * slots, achievement progress, daily check-in and several flags. It mirrors that state against
 * data.gameData, which GameDataManager loads and saves. Start runs LoadPlayer, which copies saved
 * values into the fields. It fills the inventory half a second later through InitItem and starts a
 * self-rescheduling online-time tick. Most setters follow one order: data.Load, then change the
 * field and its gameData twin, then data.Save. Several methods change both copies without saving
 * and leave the write to a later Save or Savedata call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Awake makes the first instance a scene-independent singleton reached through GetInstance, so
/// every scene works on this one object.
/// </summary>
public class Player : MonoBehaviour {
    /// <summary>
    /// Player level to experience table; ReturnExp finds a row by _Lv and returns its _Exp as the
    /// experience needed to leave that level.
    /// </summary>
    public Exp[] lv_exp = new Exp[100];
    public Role_Info[] roleinfo = new Role_Info[5]; //每关 血量 攻击 防御

    /// <summary>
    /// The nine position arrays get the values in their comments from LoadPlayer, not from the
    /// save; monsterPosition5 is the only one with four entries.
    /// </summary>
    public int[] monsterPosition1 = new int[3]; //1,3,4
    public int[] monsterPosition2 = new int[3]; //0,4,2
    public int[] monsterPosition3 = new int[3]; //1,4,5
    public int[] monsterPosition4 = new int[3]; //6,4,0
    public int[] monsterPosition5 = new int[4]; //3,7,1,5
    public int[] monsterPosition6 = new int[3]; //4,8,2
    public int[] monsterPosition7 = new int[3]; //3,4,7
    public int[] monsterPosition8 = new int[3]; //6,4,8
    public int[] monsterPosition9 = new int[3]; //4,5,7

    public GameDataManager data;

    /// <summary>
    /// One record per role, indexed by role ID minus 1001 (SetRoleUnlockState and Savedata both use
    /// that offset), so ID 1001 is index 0.
    /// </summary>
    public RoleData[] Roledata = new RoleData[5];
    /// <summary>
    /// Per-role-level table searched by role_Lv; GetWLWexp reads its experience column and
    /// SetWLWDate reads its attack, armor and hp columns.
    /// </summary>
    public Role_LvData[] wlwdata = new Role_LvData[100];

    public MonsterDate[] monsterdate = new MonsterDate[99];
    public SkillDate[] skilldate = new SkillDate[15];
    public MonsterInfo[] monsterinfo = new MonsterInfo[9];

    public GuankaDiaoluo[] guankadate = new GuankaDiaoluo[99];
    public GuankaMonsterNumber[] monsternum = new GuankaMonsterNumber[396];

    /// <summary>
    /// Stage state for 99 stages; SetGuanKaType treats index i+1 as the stage after index i, so
    /// order in this array is stage order.
    /// </summary>
    public GuankaType[] guanka = new GuankaType[99];
    public BuffTxT[] buff = new BuffTxT[50];
    public Dictionary<int,BuffTxT> BuffDatas = new Dictionary<int, BuffTxT>();
    public int[] GameItem = new int[3];
    public int[] buffID = new int[3];//存放可用buff强化数据
    public int[] buffNumber = new int[3];//存放个数
    public bool buffButton = true;
    public ItemDate[] itemDate = new ItemDate[43];
    public GoodsInfo[] shopDate = new GoodsInfo[42];
    /// <summary>
    /// Rebuilt from the filled inventory slots by ListAddItem, one entry per slot, so an item whose
    /// stack spans two slots appears twice; CheckItem counts it to decide whether the inventory is
    /// full.
    /// </summary>
    public List<ItemDate> itemList = new List<ItemDate>();
    /// <summary>
    /// Parallel with itemNum: slot i holds item ID itemID[i] with count itemNum[i], and -1 in both
    /// marks an empty slot. Filled slots are kept packed at the front, which ListAddItem relies on
    /// when it stops at the first -1.
    /// </summary>
    public int[] itemID = new int[48];
    public int[] itemNum = new int[48];
    /// <summary>
    /// Zeroed in every LoadPlayer call.
    /// </summary>
    public int[] selected = new int[3];
    public int choice = -1;

	//全局变量
	public int gold;
	/// <summary>
	/// Second currency; AddZuan and a successful UseZuan also set zuanIsChance to true.
	/// </summary>
	public int zuan;
	public int player_lv;
	public int player_exp;
	public bool expType;

	public bool roleType;          //第一次选择角色为false,第一次进入游戏出现随机角色
	public int GengHuanID;
	public int player_roleID;
	public int CurveGuanKaID;

	public int NewQieHuanID;
	
	public int Player_Position;
	public bool orMnum;

	/// <summary>
	/// Read from the save and raised by 0.5 in each SetGuankaCoefficient call, which
	/// SetGuankaID(100) triggers when it resets the stages.
	/// </summary>
	public float GuankaCoefficient;

	public int GuankaID;
	public int UpGuankaID;
	public int monsterHp;
	
	public int MoniGold;
	public int MoniExp;

	/// <summary>
	/// Xinshou being false at load starts the guide and shows _object_xinshou; SetXinShou,
	/// SetXinShou2 and SetXinShou3 persist these three values.
	/// </summary>
	public bool Xinshou;
	public bool Xinshou2;
	public int Xinshou3;

	public bool GameBackTexiao;
	
	public float musicSize;
	public AudioSource _Music;
	public AudioListener _Listener;
	public bool StopMusic;

	public bool skill1;
	public bool skill2;
	public bool skill3;
	public bool skillRole;

	public string loadingname;

	public bool skillhurt;
	public bool Skill_Tiaozhan;
	public bool GameButtonCole;

	/// <summary>
	/// The buff_ values are reset to zero or false by LoadPlayer and are not read from or written
	/// to the save here.
	/// </summary>
	public float buff_ZhengShang;
	public float buff_ZhengGong;
	public bool buff_WuDi;
	public float buff_ZhengFang;
	public float buff_HpUP;
	public float buff_TimeHp;
	public bool buff_TimeHpBool;
	public float buff_hp;
	public float buff_HuDun;
	public bool buff_HuDunBool;
	public float buff_fanshang;

	public bool zuanIsChance;

	public GameObject _object_xinshou;
    /// <summary>
    /// achievementDate and achievementSaveInfo are parallel by index. isComplete moves from 1 to 2
    /// when completeNum reaches achievementDate[i].number, and the counting methods below only make
    /// that change while it is still 1.
    /// </summary>
    public AchievementDate[] achievementDate = new AchievementDate[144];
    public AchievementSaveInfo[] achievementSaveInfo = new AchievementSaveInfo[144];
    public bool isPlayGame = true;

	public bool isBattle;		//战斗胜利只操作一次

	/// <summary>
	/// Gift purchase flags, one per slot; SetGiftLimitData sets slot (gift index - 1) to 1 and
	/// copies all 16 into the save.
	/// </summary>
	public int[] mGiftPurchaseLimit = new int[16];

    /// <summary>
    /// Last date written by UpdataTime, in the same day/month/year form as CurDay_Net and its
    /// siblings.
    /// </summary>
    public int oldTime_day;
    public int oldTime_month;
    public int oldTime_year;

    /// <summary>
    /// Today's date from the device clock, set once in LoadPlayer; UpdataTime and
    /// CheckDayTimeUpdate store these values as the last-seen dates.
    /// </summary>
    public int CurDay_Net;
    public int CurMouth_Net;
    public int CurYear_Net;

    public bool Boss_ShuaXin;


    //关卡界面buff使用判断
    public bool GameHitButton;
    public bool gameMusic;
    public int GameBuffUseNumber;
    public int MonsterShuaXin;

    public int Xinshou_key;

    public bool IsGameJiangli;

	public bool _danji;

    public bool tiyan_key;

    public ShopItem item_key;

	//破碎礼包
     public bool shouchong_key;
	
	//技能判定
	public bool gameskillKey;
	
	public int GameUIlibaokey;

	public bool Xinshougoldlibao;

	public bool MainScenetaozhuang;

	//礼包判定
	public bool libao_A;
	public bool libao_B;
	public bool libao_C;
	public bool libao_D;

	public bool TaoZhuangKey;
	public bool TousuShow;


	public Dictionary<int,MoJingDataStruct> mojingdatas = new Dictionary<int, MoJingDataStruct>();

	public string ZiFeiKey;

	public string ZifeiTouMing;

	public string Libao_ButtonKey;

	public string Libao_ButtonTouchKey;
    
	public string App_ChannelId;
	public string App_Version;
	public string App_Imsi;
	public string App_Imei;
	public string SDK_Phone;

	public string imei;

	public string imsi;

	public string mac;

	public string channelid;

	public string version;

	//首充礼包A不出现

	public bool ShouChongLibaoA;

	public bool isxinshouShezhi;
    //每日登录（ 零点时间跟新 ）

    //存储签到数据领取时间
	public int LastDay_Checkday;
	public int LastMouth_Checkday;
	public int LastYear_Checkday;
	//可领取情况
	public bool[] CheckDayCanGet;
	//已经领取情况
	public bool[] CheckDayGeted;

    //随机掉落数据
    public int Random_PackageID;
    public int Random_Act;
    //默认掉落活动开关
    public int DropC_Act;
    //胜利标识
    public bool IsVictory_Flag;

    public bool pIsGamePause;

    //特殊百分比呈现
    public Dictionary<int, int> SpecialPacks;


	private static Player instance = null;
	
	/// <summary>
	/// Logs an error and returns null when no Player has run Awake yet, so callers during early
	/// scene startup must handle null.
	/// </summary>
	public static Player GetInstance()
	{
		if (instance == null) {
			Debug.LogError ("can not get the player instance!");
		}
		return instance;
	}
	
	/// <summary>
	/// A later Player's Awake would overwrite instance, so the newest Player wins;
	/// DontDestroyOnLoad keeps this one alive across scene loads.
	/// </summary>
	void Awake() {
		instance = this;
		DontDestroyOnLoad (instance);
	}
	
	// Use this for initialization
	void Start () {

		LoadPlayer();

        // A sleepTimeout of -1 is Unity's never-sleep setting, keeping the screen on while the
        // game runs.
        Screen.sleepTimeout = -1;

        // Forces a full garbage collection every 10 seconds, starting 10 seconds after Start.
        InvokeRepeating("GCCollection", 10.0f, 10.0f);

	}

    private void GCCollection()
    {
        System.GC.Collect();
    }

    /// <summary>
    /// Every read below comes from data.gameData, so data.Load must run first; values not read from
    /// the save are reset to fixed start values on each call.
    /// </summary>
    private void LoadPlayer()
    {
        data.Load();

        monsterHp = 100;
        skill1 = false;
        skill2 = false;
        skill3 = false;
        skillhurt = false;
        skillRole = true;
        Boss_ShuaXin = true;
        gameMusic = false;
        Xinshou_key = 0;
        gameskillKey = false;
        GameUIlibaokey = 0;
        Xinshougoldlibao = false;
        MainScenetaozhuang = true;

        tiyan_key = data.gameData.tiyan_key;
        shouchong_key = data.gameData.shouchong_key;
        isxinshouShezhi = false;

        IsGameJiangli = true;

        TaoZhuangKey = false;
        TousuShow = false;
        ZiFeiKey = "1";
        ZifeiTouMing = "255";
        Libao_ButtonKey = "1";
        Libao_ButtonTouchKey = "1";
        ShouChongLibaoA = data.gameData.ShouChongLibaoA;
        imei = string.Empty;
        imsi = string.Empty;
        mac = string.Empty;
        channelid = string.Empty;
        version = string.Empty;

        Xinshou = data.gameData.Xinshou;
        Xinshou2 = data.gameData.Xinshou2;
        Xinshou3 = data.gameData.Xinshou3;

        // First run without the guide finished: reports the guide event, starts the guide and
        // shows the guide object; otherwise the guide object is hidden.
        if (!Xinshou)
        {
            Debug.Log("Guide Start");
            SingletonNoMono<SystemCaller>.Instance.OnEvent("useract","guide","1");
            SingletonNoMono<SystemCaller>.Instance.StartGuide();
            _object_xinshou.SetActive(true);
        }
        else
        {
            _object_xinshou.SetActive(false);
        }

        MoniGold = 0;
        MoniExp = 0;

        gold = data.gameData.gold;
        zuan = data.gameData.zuan;
        player_lv = data.gameData.player_lv;
        player_exp = data.gameData.player_exp;
        roleType = data.gameData.roleType;

        // Copies role fields one by one for the five roles; the save must hold at least five
        // roleinfo and roledata entries.
        for (int i = 0; i < 5; i++)
        {
            roleinfo[i] = data.gameData.roleinfo[i];
            {
                Roledata[i].data = data.gameData.roledata[i].data;
                Roledata[i].Role_exp = data.gameData.roledata[i].Role_exp;
                Roledata[i].Role_lv = data.gameData.roledata[i].Role_lv;
                Roledata[i].Role_suo = data.gameData.roledata[i].Role_suo;
                Roledata[i].SkillLV_1 = data.gameData.roledata[i].SkillLV_1;
                Roledata[i].SkillLV_2 = data.gameData.roledata[i].SkillLV_2;
                Roledata[i].SkillLV_3 = data.gameData.roledata[i].SkillLV_3;
            }
        }
        
        Player_Position = 0;
        musicSize = 1.0f;
        player_roleID = data.gameData.player_roleID;
        GengHuanID = 0;
        UpGuankaID = 0;
        CurveGuanKaID = 0;
        GameBackTexiao = false;
        GuankaID = data.gameData.GuankaID;//加载关卡进度
        GuankaCoefficient = data.gameData.GuankaCoefficient;
        GameHitButton = true;
        for (int i = 0; i < 99; i++)
        {
            guanka[i] = data.gameData.guanka[i];
        }
        // Needs data.gameData.GiftPurchaseLimit to hold at least 16 entries, or the copy throws
        // IndexOutOfRangeException.
        for (int i = 0; i < mGiftPurchaseLimit.Length; i++)
        {
            mGiftPurchaseLimit[i] = data.gameData.GiftPurchaseLimit[i];
        }
        monsterPosition1[0] = 1; monsterPosition1[1] = 3; monsterPosition1[2] = 4;
        monsterPosition2[0] = 0; monsterPosition2[1] = 4; monsterPosition2[2] = 2;
        monsterPosition3[0] = 1; monsterPosition3[1] = 4; monsterPosition3[2] = 5;
        monsterPosition4[0] = 6; monsterPosition4[1] = 4; monsterPosition4[2] = 0;
        monsterPosition5[0] = 3; monsterPosition5[1] = 7; monsterPosition5[2] = 1;
        monsterPosition5[3] = 5;
        monsterPosition6[0] = 4; monsterPosition6[1] = 8; monsterPosition6[2] = 2;
        monsterPosition7[0] = 3; monsterPosition7[1] = 4; monsterPosition7[2] = 7;
        monsterPosition8[0] = 6; monsterPosition8[1] = 4; monsterPosition8[2] = 8;
        monsterPosition9[0] = 4; monsterPosition9[1] = 5; monsterPosition9[2] = 7;

        buff_ZhengShang = 0;
        buff_ZhengGong = 0;
        buff_WuDi = false;
        buff_ZhengFang = 0;
        buff_HpUP = 0;
        buff_TimeHp = 0;
        buff_TimeHpBool = false;
        buff_hp = 0;
        buff_HuDun = 0;
        buff_HuDunBool = false;
        buff_fanshang = 0;
        for (int i = 0; i < selected.Length; i++)
            selected[i] = 0;

        // Inventory arrives 0.5 s later, so until InitItem runs itemID and itemNum hold zeros
        // rather than -1 and itemList is empty.
        Invoke("InitItem", 0.5f);

        // Copies 144 achievement records; the saved array must be at least that long.
        for (int i = 0; i < achievementSaveInfo.Length; i++)
        {
            achievementSaveInfo[i].id = data.gameData.achievementSaveInfo[i].id;
            achievementSaveInfo[i].completeNum = data.gameData.achievementSaveInfo[i].completeNum;
            achievementSaveInfo[i].isComplete = data.gameData.achievementSaveInfo[i].isComplete;
        }

        oldTime_day = data.gameData.oldTime_day;
        oldTime_month = data.gameData.oldTime_month;
        oldTime_year = data.gameData.oldTime_year;

        // No time server is reached: the device clock gives the date.
        System.DateTime today = System.DateTime.Today;
        CurDay_Net = today.Day;
        CurMouth_Net = today.Month;
        CurYear_Net = today.Year;

        // Starts the online-time tick; SetOnlineTimeLength keeps rescheduling itself after this
        // first call.
        Invoke("SetOnlineTimeLength", 60f);

        GameBuffUseNumber = 0;
        MonsterShuaXin = 0;

        LastDay_Checkday = data.gameData.LastDay_Checkday;
        LastMouth_Checkday = data.gameData.LastMouth_Checkday;
        LastYear_Checkday = data.gameData.LastYear_Checkday;
        CheckDayCanGet = data.gameData.CheckDayCanGet;
        CheckDayGeted = data.gameData.CheckDayGeted;

        DropC_Act = data.gameData.DropC_Act;
        Random_Act = data.gameData.Random_Act;

        // Each saved string must be "key:value"; for example "12:30" adds key 12 with value 30. A
        // repeated key makes Dictionary.Add throw ArgumentException, and a missing ':' or
        // non-numeric part makes the parse throw.
        SpecialPacks = new Dictionary<int, int>();
        for(int i=0; i< data.gameData.SpecialPacks.Length; i++)
        {
            string[] tStrs = data.gameData.SpecialPacks[i].Split(':');
            SpecialPacks.Add(int.Parse(tStrs[0]), int.Parse(tStrs[1]));
        }
        
    }

    /// <summary>
    /// Skill ID to buff index map; stays empty until SkillBuffIDInit runs.
    /// </summary>
    public Dictionary<int, int> SkillIDBuffIDIndexs = new Dictionary<int, int>();

    /// <summary>
    /// Pairs skilldate[i].ID with the saved value at the same position, so the saved array must be
    /// at least as long as skilldate. A second call throws on the first repeated skill ID, because
    /// Add rejects existing keys.
    /// </summary>
    public void SkillBuffIDInit()
    {

        int[] values = data.gameData.SkillBuffidIndexs;

        for (int i = 0; i < skilldate.Length; ++i)
        {
            SkillIDBuffIDIndexs.Add(skilldate[i].ID, values[i]);
        }
    }

    /// <summary>
    /// Saves the map's values in the dictionary's enumeration order, so the saved array lines up
    /// with skilldate only as far as that order matches the Add order used in SkillBuffIDInit.
    /// </summary>
    public void SkillBuffIDUpdate()
    {
        data.Load();
        data.gameData.SkillBuffidIndexs = SkillIDBuffIDIndexs.Values.ToArray();

        data.Save();
    }


    /// <summary>
    /// Puts the player back at level 1 with no experience, sets role 0 to level 1 with all three
    /// skill levels 1, and sets every achievement back to count 0 in state 1 before saving.
    /// </summary>
    public void XinShouDate()
	{
        Load();
		player_lv = 1;
		player_exp = 0;
        data.gameData.player_lv = player_lv;
        data.gameData.player_exp = player_exp;
		Roledata [0].Role_lv = 1;
		Roledata [0].Role_exp = 0;
		Roledata[0].SkillLV_1 = 1;
		Roledata[0].SkillLV_2 = 1;
		Roledata[0].SkillLV_3 = 1;
		data.gameData.roledata[0] = Roledata[0];
        for (int i = 0; i < achievementSaveInfo.Length; i++)
        {
            data.gameData.achievementSaveInfo[i].completeNum = 0;
            data.gameData.achievementSaveInfo[i].isComplete = 1;
            achievementSaveInfo[i].completeNum = 0;
            achievementSaveInfo[i].isComplete = 1;
        }
		Save ();
	}

	/// <summary>
	/// true plays the assigned AudioSource from the start, false stops it.
	/// </summary>
	public void Set_Music(bool or)
	{
        if (or)
        {
            _Music.Play();
        }
        else
        {
            _Music.Stop();
        }
	}

	/// <summary>
	/// Like the other one-flag setters below, it loads, changes the runtime field and its gameData
	/// twin together, then saves.
	/// </summary>
	public void SetShouChongLibaoA()
	{
		Load ();
		ShouChongLibaoA = false;
		data.gameData.ShouChongLibaoA = false;
		Save ();
	}
	
	public void SetXinShou()
	{
		Load ();
		Xinshou = true;
		data.gameData.Xinshou = true;
		Save ();
	}

	public void SetXinShou2()
	{
		Load ();
		Xinshou2 = true;
		data.gameData.Xinshou2 = true;
		Save ();
	}

	public void SetXinShou3(int key)
	{
		Load ();
		Xinshou3 = key;
		data.gameData.Xinshou3 = key;
		Save ();
	}	
	
	//新手礼包
	public void SetTiyanLibao()
	{
		Load ();
		tiyan_key = false;
		data.gameData.tiyan_key = false;
		Save ();
	}
	//破碎礼包
	public void SetShouChongLibao()
	{
		Load ();
		shouchong_key = false;
		data.gameData.shouchong_key = false;
		Save ();
	}

	/// <summary>
	/// Returns 0 when lv is not in the table. AddWLWExp then treats 0 as the threshold, so any
	/// positive experience total levels the role up.
	/// </summary>
	public int GetWLWexp(int lv)
	{
		int exp = 0;
		
		for (int i = 0; i < 100; i++) {
			if(lv == wlwdata[i].role_Lv)
			{
				exp = wlwdata[i].role_Exp;
				break;
			}
		}
		return exp;
	}

	/// <summary>
	/// Marks the stage with this ID as cleared and sets suo on the next index, the same flag
	/// InfoGuankaSuo gives only the first stage. For example, ID 5 at index 4 clears guanka[4] and
	/// sets guanka[5].suo. ID 99 is handled first because index 98 has no next entry.
	/// </summary>
	public void SetGuanKaType(int id)
	{
		Load ();
		// Stage 99 is the last one. It has no next stage to unlock, so it saves and returns here.
		if (id == 99) {
			guanka[98].tongguan = true;
			data.gameData.guanka[98].tongguan = true;
			Save ();
			return;
		}
		for (int i = 0; i < 99; i++) {
			if(guanka[i].ID == id)
			{
				guanka[i].tongguan = true;
				
				guanka[i+1].suo = true;
				
				data.gameData.guanka[i].tongguan = true;
				
				data.gameData.guanka[i+1].suo = true;
			}
		}
		
		Save ();
	}
	
	public void SetRoleID(int id)
	{
		Load ();
		player_roleID = id;
		data.gameData.player_roleID = id;
		Save ();
	}

	/// <summary>
	/// Unlike the other setters it does not call Load before changing gameData.
	/// </summary>
	public void SetRoleType()
	{
		roleType = true;
		data.gameData.roleType = true;
		Save ();
	}

	/// <summary>
	/// Writes the info into both the save's roleinfo and roledata entries and the runtime role, but
	/// does not save.
	/// </summary>
	public void InitRoleData(int i,Role_Info info)
	{
		data.gameData.roleinfo [i] = info;
		Roledata[i].data = info;
		data.gameData.roledata [i].data = info;
	}

	/// <summary>
	/// Recomputes a role's attack, armor and hp from the table row for lv, scaled by the role's own
	/// multipliers and truncated to int. For example, a table attack of 101 with role_Gongji 1.3
	/// gives 131.3, stored as 131. If lv is not in the table, nothing changes but the save still
	/// runs.
	/// </summary>
	void SetWLWDate(int lv,int key)
	{
		Load ();
		for (int i = 0; i < 100; i++) {
			if(wlwdata[i].role_Lv == lv)
			{
				int atk = (int)(wlwdata[i].role_Atk * Roledata[key].data.role_Gongji);
                Roledata[key].data.role_Atk = atk;
                data.gameData.roledata[key].data.role_Atk = Roledata[key].data.role_Atk;
                int armor = (int)(wlwdata[i].role_Armor * Roledata[key].data.role_Fangyu);
				Roledata [key].data.role_Armor = armor;
                data.gameData.roledata[key].data.role_Armor = Roledata[key].data.role_Armor;
                int hp = (int)(wlwdata[i].role_hp * Roledata[key].data.role_Shengming);
				Roledata [key].data.role_hp = hp;
                data.gameData.roledata[key].data.role_hp = Roledata[key].data.role_hp;
			}
		}
		Save ();
	}

	//type 1.重写Role_Atk 2.重写Role_Armor 3.重写Role_hp 4.角色解锁
	public void SetRoleData(int type ,int key,int Number = 0)
	{
		switch (type) {
		case 1:
			Roledata[key].data.role_Atk += Number;
            data.gameData.roledata[key].data.role_Atk += Number;
			break;
		case 2:
			Roledata[key].data.role_Armor += Number;
            data.gameData.roledata[key].data.role_Armor += Number;
			break;
		case 3:
			Roledata[key].data.role_hp += Number;
            data.gameData.roledata[key].data.role_hp += Number;
			break;
		case 4:
			Roledata[key].Role_suo = true;
            data.gameData.roledata[key].Role_suo = true;
            UnLockRoleAchievement(key);
            Save();
			break;
		case 5:
			// The check uses the level before the increase, so level 99 plus 1 reaches 100, and a
			// role at 100 stays there.
			if(Roledata[key].Role_lv <= 99){
				Roledata[key].Role_lv +=  Number;
                data.gameData.roledata[key].Role_lv += Number;
			}
			break;
		case 6:
			if(Roledata[key].Role_lv <= 99){
				Roledata[key].Role_exp = Number;
                data.gameData.roledata[key].Role_exp = Number;
			}
			break;
		case 7:
			// SetWLWDate loads the save first, so the level and experience set before are saved here.
			Save ();
			SetWLWDate(Roledata[key].Role_lv,key);
			break;

		}
		// Also reports the unlock with key+1001, the role ID form of the index.
		if(type == 4)
		{
			AchievementStatic.instance.Set(AchievementNamespace.AchievementType.UnlockRole, key+1001);
		}

		
	}

	//创建新关卡副本系数
	public void SetGuankaCoefficient()
	{
		Load ();
		GuankaCoefficient += 0.5f;
		data.gameData.GuankaCoefficient += 0.5f;
		Save ();
	}
	
	//重写关卡
	public void SetGuankaID(int id)
	{
        Load ();

        if (id == 100) //重写试玩关卡
        {
            InfoGuankaSuo();
            SetGuankaCoefficient();
			GuankaID = 1;
			data.gameData.GuankaID = 1;
		}else {
			GuankaID = id;
			data.gameData.GuankaID = id;
		}
		SingletonNoMono<SystemCaller>.Instance.StartLevel(id.ToString());
		Save ();
	}

    /// <summary>
    /// Leaves only index 0 with suo set and clears tongguan on all 99 stages, in both copies, then
    /// saves.
    /// </summary>
    void InfoGuankaSuo()
    {
        Load();

        for (int i = 0; i < 99; i++)
        {
            if (i == 0)
            {
                guanka[i].suo = true;
                data.gameData.guanka[i].suo = true;
            }
            else {
                guanka[i].suo = false;
                data.gameData.guanka[i].suo = false;
            }
            guanka[i].tongguan = false;
            data.gameData.guanka[i].tongguan = false;
        }

        Save();
    }

    /// <summary>
    /// Takes a role ID, not an index: ID 1003 becomes key 2. It marks the role unlocked and sets
    /// its achievement as SetRoleData type 4 does, but sends no AchievementStatic report.
    /// </summary>
    public void SetRoleUnlockState(int roleID)
    {
        Load();
        int key = roleID - 1001;
        Roledata[key].Role_suo = true;
        data.gameData.roledata[key].Role_suo = true;
        UnLockRoleAchievement(key);
        Save();
    }

    /// <summary>
    /// Indexes 1–4 set achievements 33–36 to state 2; index 0 and any other index change nothing.
    /// </summary>
    void UnLockRoleAchievement(int index)
    {
        switch (index) {
            case 1:
                AchievementStateSet(33, 2);
                break;
            case 2:
                AchievementStateSet(34, 2);
                break;
            case 3:
                AchievementStateSet(35, 2);
                break;
            case 4:
                AchievementStateSet(36, 2);
                break;
        }
    }
    
    /// <summary>
    /// AddGold and AddGold2 do the same thing: add to both copies and save without a prior Load. A
    /// negative amount lowers gold with no floor.
    /// </summary>
    public void AddGold (int gold_num) {
        data.gameData.gold += gold_num;
        gold += gold_num;
        Save ();
    }

    public void AddGold2(int gold_num)
    {
        data.gameData.gold += gold_num;
        gold += gold_num;
        Save();
    }

    /// <summary>
    /// Only reports the amount to the achievement system; gold itself is unchanged.
    /// </summary>
    public void ChengjiuGold(int gold_num)
    {
        AchievementStatic.instance.Set(AchievementNamespace.AchievementType.GetGoldNum, gold_num);
    }

	/// <summary>
	/// Spends only when the balance covers it: gold 50 with num 60 returns false and changes
	/// nothing. gameData.gold is set from the runtime value rather than decreased.
	/// </summary>
	public bool UseGold(int num)
	{
		if ((gold - num) >= 0) 
        {
            gold -= num;
            data.gameData.gold = gold;
            Save();

			return true;
		}else{
			return false;
		}
	}

	public void AddZuan(int zuan_num)
	{
		Load ();
        data.gameData.zuan += zuan_num;
        zuan += zuan_num;
        zuanIsChance = true;
		Save ();
	}

	/// <summary>
	/// Loads first, then checks the runtime balance; on failure nothing is saved and zuanIsChance
	/// is left as it was.
	/// </summary>
	public bool UseZuan(int Zuan_num)
	{
        Load();
        if ((zuan - Zuan_num) >= 0)
        {
            data.gameData.zuan -= Zuan_num;
            zuan -= Zuan_num;
            Save();
            zuanIsChance = true;
            return true;
        }
        else {
            return false;
        }
    }
    
    /// <summary>
    /// Returns 0 when lv has no row. AddExp then treats 0 as the threshold.
    /// </summary>
    public int ReturnExp(int lv)
    {
        int exp = 0;
        for (int i = 0; i < lv_exp.Length; i++)
        {
            if (lv == lv_exp[i]._Lv)
            {
                exp = lv_exp[i]._Exp;
                break;
            }
        }
        return exp;
    }

	/// <summary>
	/// The check uses the level before the increase, so a call with LvNumber above 1 can pass 100.
	/// It reports the new level to the achievement system and to analytics but does not save.
	/// </summary>
	public void SetPlayerLv(int LvNumber = 1){
        if (player_lv <= 99)
        {
            player_lv += LvNumber;
            data.gameData.player_lv += LvNumber;

            AchievementStatic.instance.Set(AchievementNamespace.AchievementType.PlayerLevel, player_lv);
            Umeng.GA.SetUserLevel(player_lv);
        }
    }

	public void SetExpNumber(int expNumber)
	{
		player_exp = expNumber;
		data.gameData.player_exp = expNumber;
	}
    

	/// <summary>
	/// At most one level per call. For example, at level 3 with 40 exp, a threshold of 50 and num
	/// 25, the total of 65 exceeds 50, so exp becomes 15 and the level becomes 4. Leftover exp
	/// above the next level's threshold is not rolled over again. Nothing is saved here.
	/// </summary>
	public bool AddExp(int num)
	{
        if (player_lv >= 100)
        {
            return false;
        }
        int exp = player_exp + num;
		int Nexp = ReturnExp (player_lv);
		if (exp > Nexp) {
			SetExpNumber(exp - Nexp);
			SetPlayerLv(1);
			return true;
		}else if (exp == Nexp) {
			SetExpNumber(0);
            SetPlayerLv(1);
			return true;
		}
		SetExpNumber(exp);
        return false;
    }
    
    /// <summary>
    /// Scans the first 15 skill rows and returns that skill's per-level increase, or 0 when the ID
    /// is absent.
    /// </summary>
    float GetSkillXishu(int id)
    {
        float xishu = 0;
        for (int i = 0; i < 15; i++)
        {
            if (id == skilldate[i].ID)
            {
                xishu = skilldate[i].ShengJiXishu;
                return xishu;
            }
        }
        return xishu;
    }
    
	/// <summary>
	/// type 1 and 2 pick the first and second skill, and any other value means the third. Each call
	/// raises that skill level by one and adds the skill's increase to the matching multiplier.
	/// </summary>
	public void SetSkillLv(int key,int type,int Skillid)
	{
		if (type == 1) {
			Roledata[key].SkillLV_1 += 1;
            Roledata[key].data.role_SkillXishu_1 += GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_1 = Roledata[key].SkillLV_1;
            data.gameData.roledata[key].data.role_SkillXishu_1 = Roledata[key].data.role_SkillXishu_1;
		}else if (type == 2) {
			Roledata[key].SkillLV_2 += 1;
            Roledata[key].data.role_SkillXishu_2 += GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_2 = Roledata[key].SkillLV_2;
            data.gameData.roledata[key].data.role_SkillXishu_2 = Roledata[key].data.role_SkillXishu_2;
		}else{
			Roledata[key].SkillLV_3 += 1;
            Roledata[key].data.role_SkillXishu_3 += GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_3 = Roledata[key].SkillLV_3;
            data.gameData.roledata[key].data.role_SkillXishu_3 = Roledata[key].data.role_SkillXishu_3;
		}
		Save ();
	}

	/// <summary>
	/// Levels below 90 gain 10, so 85 becomes 95; 90 and above are set to 100, so 92 becomes 100.
	/// Stats are then recomputed, and the level is reported only when the achievement system
	/// exists.
	/// </summary>
	public void AddWLWExpLv_10(int key)
	{
        Load();
		if (Roledata [key].Role_lv < 90) {
			Roledata [key].Role_lv += 10;
			data.gameData.roledata [key].Role_lv += 10;
			Save ();
		}else{
			Roledata[key].Role_lv = 100;
			data.gameData.roledata [key].Role_lv = 100;
			Save ();
		}

		SetWLWDate (Roledata [key].Role_lv, key);

        AchievementStatic achievements = AchievementStatic.instance;
        if (achievements != null)
        {
            achievements.Set(AchievementNamespace.AchievementType.RoleLevel, Roledata[key].Role_lv);
        }

	}

    /// <summary>
    /// The threshold is the table experience for the next level. For example, at level 4 with 30
    /// exp, a threshold of 80 and num 60, the total is 90: exp becomes 10, the level becomes 5, and
    /// case 7 saves and recomputes stats. Below the threshold, only the experience changes and
    /// nothing is saved.
    /// </summary>
    public bool AddWLWExp(int key, int num)
    {

        if (Roledata[key].Role_lv >= 100)
        {
            return false;
        }

        int roleexp = Roledata[key].Role_exp + num;
        int Nexp = GetWLWexp(Roledata[key].Role_lv + 1);
        if (roleexp > Nexp)
        {
            SetRoleData(6, key, roleexp - Nexp);
            SetRoleData(5, key, 1);
            SetRoleData(7, key);
            return true;
        }
        else if (roleexp == Nexp)
        {
            SetRoleData(6, key, 0);
            SetRoleData(5, key, 1);
            SetRoleData(7, key);
            return true;
        }
        else
        {
            SetRoleData(6, key, roleexp);
            return false;
        }
    }

	/// <summary>
	/// Gift indexes 1–6 and 15 set slot index-1, so 3 sets slot 2 and 15 sets slot 14. Other
	/// indexes change no flag, but the method still saves.
	/// </summary>
	public void SetGiftLimitData(int _Giftindex)
	{	
		if (_Giftindex < 7 || _Giftindex == 15) {			//7将作为扩充预留使用

			for (int i = 0; i < mGiftPurchaseLimit.Length; i++)
			{
				if (i == (_Giftindex - 1))
				{
					mGiftPurchaseLimit[i] = 1;
					break;
				}
			}
			
			for (int i = 0; i < mGiftPurchaseLimit.Length; i++)
			{
				data.gameData.GiftPurchaseLimit[i] = mGiftPurchaseLimit[i];
			}
		}
		Save ();
	}

	public void Load()
	{
		data.Load();
	}

	public void Save()
	{
		data.Save();
	}

	/// <summary>
	/// Loads, then writes the runtime progress into gameData and saves. After this,
	/// gameData.roledata is the same array object as Roledata, so later changes to either are seen
	/// by both.
	/// </summary>
	public void Savedata()
	{
		Load ();

		data.gameData.player_lv = player_lv;
		data.gameData.player_exp = player_exp;
		data.gameData.gold = gold;
		data.gameData.GuankaID = GuankaID;
		data.gameData.roledata = Roledata;
        data.gameData.DropC_Act = DropC_Act;
        data.gameData.Random_Act = Random_Act;
		// player_roleID must be at least 1001 and map to one of the five roles, or indexing
		// throws.
		int key = player_roleID - 1001;
		data.gameData.roledata[key].data = Roledata [key].data;
		data.gameData.roledata[key].Role_exp = Roledata [key].Role_exp;
		data.gameData.roledata[key].Role_lv = Roledata [key].Role_lv;
        AchievementStatic.instance.Set(AchievementNamespace.AchievementType.RoleLevel, Roledata[key].Role_lv);
        for (int i = 0; i < achievementSaveInfo.Length; i++)
        {
            data.gameData.achievementSaveInfo[i] = achievementSaveInfo[i];
        }

        // Overwrites the saved strings from index 0 in the dictionary's enumeration order. The
        // saved array must have at least as many entries as SpecialPacks.
        int index = 0;
        foreach(int packId in SpecialPacks.Keys)
        {
            data.gameData.SpecialPacks[index] = packId + ":" + SpecialPacks[packId];
            index++;
        }

        Save();

    }

	/// <summary>
	/// Copies all 48 saved slots, then builds itemList from them.
	/// </summary>
	private void InitItem()
	{
		for (int i = 0; i < itemID.Length; i++) 
		{
			itemID[i] = data.gameData.itemID[i];
			itemNum[i] = data.gameData.itemNum[i];
		}
        ListAddItem();
	}

	/// <summary>
	/// Stops at the first empty slot because filled slots are packed at the front. Item IDs not
	/// found in itemDate are left out of the list.
	/// </summary>
	private void ListAddItem()
	{
	    itemList.Clear();
		for (int i = 0; i < itemID.Length; i++) 
		{	
			if(itemID[i] == -1) break;
			for (int k = 0; k < itemDate.Length; k++) 
			{
				if(itemDate[k].ID == itemID[i])
				{
					itemList.Add(itemDate[k]);
					break;
				}
			}
		}
	}

	/// <summary>
	/// True once itemList has 48 entries, which is one per slot.
	/// </summary>
	public bool CheckItem()
	{
		if (itemList.Count >= 48)
        {
			return true;
		} 
		return false;
	}

	/// <summary>
	/// Adds to the last slot of an item's run of adjacent slots. Above 99, with room, Sort1 opens a
	/// slot after it and splits the stack: 90 + 20 = 110 becomes 99 and 11. When full, the stack is
	/// capped at 99 and the extra is dropped. A new item takes the first empty slot with the amount
	/// as given, with no cap on that path. An unknown ID changes nothing. A full inventory returns
	/// before data.Save.
	/// </summary>
	public void AddItem(int itemId, int itemNum)
	{
		data.Load ();
		
		for (int j = 0; j < itemDate.Length; j++) 
		{
			if(itemDate[j].ID != itemId) continue;
			if(itemList.Contains(itemDate[j])){
				for (int i = 0; i < itemID.Length; i++) 
				{	
					if(itemID[i] == itemId){
						// Walks i forward while the next slot holds the same ID, so i ends on the
						// last slot of the run; k only bounds how many steps are taken.
						for (int k = i; k < itemID.Length-1; k++) {
							if(itemID[i + 1] == itemId){
								i++;
							}else if(itemID[i + 1] != itemId){
								break;
							}
						}
						this.itemNum[i] += itemNum;
						data.gameData.itemNum[i] = this.itemNum[i];
						if(this.itemNum[i] > 99 && !CheckItem())
						{
							Sort1(i);
							itemID[i] = itemID[i+1];
							this.itemNum[i+1] = this.itemNum[i+1] - 99;
							
							this.itemNum[i] = 99;
							ListAddItem();
							data.gameData.itemID[i] = itemID[i];
							data.gameData.itemID[i+1] = itemID[i+1];
							data.gameData.itemNum[i+1] = this.itemNum[i+1];
							data.gameData.itemNum[i] = this.itemNum[i];
						}
						else if(this.itemNum[i] > 99 && CheckItem())
						{
							
							this.itemNum[i] = 99;
							data.gameData.itemNum[i] = this.itemNum[i];
						}
						break;
					}
				}
			}else{
				if(CheckItem())
					return;
				itemList.Add(itemDate[j]);
				for (int i = 0; i < itemID.Length; i++) 
				{
					if(itemID[i] == -1)
					{
						itemID[i] = itemId;
						this.itemNum[i] = itemNum;
						data.gameData.itemID[i] = itemID[i];
						data.gameData.itemNum[i] = this.itemNum[i];

						break;
					}
				}
			}
			break;
		}
		
		data.Save ();
	}

	/// <summary>
	/// Moves the first empty slot at or after index back to index by swapping it down, which moves
	/// slot index and everything up to that gap one place later in both the runtime and saved
	/// arrays. For example, [A, B, -1] with index 0 becomes [-1, A, B]. AddItem then fills the
	/// freed slot with a full stack.
	/// </summary>
	private void Sort1(int index)
	{
		for (int i = index; i < itemID.Length; i++) 
		{
			if(itemID[i] == -1){
				for (int j = i; j > index; j--) {
					int temp = itemID[j];
					itemID[j] = itemID[j - 1];
					itemID[j - 1] = temp;

					int temp1 = itemNum[j];
					itemNum[j] = itemNum[j - 1];
					itemNum[j - 1] = temp1;
					
					int temp2 =  data.gameData.itemID[j];
					data.gameData.itemID[j] =  data.gameData.itemID[j - 1];
					data.gameData.itemID[j - 1] = temp2;
					
					int temp3 =  data.gameData.itemNum[j];
					data.gameData.itemNum[j] =  data.gameData.itemNum[j - 1];
					data.gameData.itemNum[j - 1] = temp3;

				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Takes the amount only from the first slot with that ID, so a request larger than that slot's
	/// count does not reach a later slot of the same item. A slot at or below zero becomes -1/-1,
	/// the gap is closed, and one list entry for the item is removed.
	/// </summary>
	public void UseItem(int itemId, int itemNum = 1)
	{	
		data.Load ();

		for (int i = 0; i < itemID.Length; i++) 
		{
			if(itemID[i] == itemId)
			{
				this.itemNum[i] -= itemNum;
				
				data.gameData.itemNum[i] = this.itemNum[i];
				
				if(this.itemNum[i] <= 0)
				{
					itemID[i] = -1;
					this.itemNum[i] = -1;
					
					data.gameData.itemID[i] = itemID[i];
					
					data.gameData.itemNum[i] = this.itemNum[i];

					Sort();

					for (int j = 0; j < itemDate.Length; j++) 
					{
						if(itemDate[j].ID == itemId)
						{
							itemList.Remove(itemDate[j]);
							break;
						}
					}
				}
				
				break;
			}
		}
		
		
		data.Save();
	}
	
	/// <summary>
	/// Returns the count of the first slot with the ID, which is only part of the total when the
	/// stack spans two slots, or 0 when the item is absent.
	/// </summary>
	public int FingItemNum(int itemId)
	{
		for (int i = 0; i < itemID.Length; i++) 
		{
			if(itemID[i] == itemId)
			{
				return itemNum[i];
			}
		}
		return 0;
	}
	
	/// <summary>
	/// One pass closes a single gap: [-1, A, B] becomes [A, B, -1], because the empty slot moves
	/// forward together with i. The ID and count passes line up because emptied slots get -1 in
	/// both arrays.
	/// </summary>
	private void Sort()
	{
		for (int i = 0; i < itemID.Length - 1; i++) 
		{
			if(itemID[i] == -1 && itemID[i + 1] != -1)
			{
				itemID[i] = itemID[i + 1];
				itemID[i + 1] = -1;
				
				data.gameData.itemID[i] = data.gameData.itemID[i + 1];
				data.gameData.itemID[i + 1] = -1;
			}
		}
		for (int i = 0; i < itemNum.Length - 1; i++) 
		{
			if(itemNum[i] == -1 && itemNum[i + 1] != -1)
			{
				itemNum[i] = itemNum[i + 1];
				itemNum[i + 1] = -1;

				data.gameData.itemNum[i] = data.gameData.itemNum[i + 1];
				data.gameData.itemNum[i + 1] = -1;
			}
		}
	}

	/// <summary>
	/// Finds the record by achievement id, not by index, and changes its state in both copies
	/// without saving.
	/// </summary>
	public void AchievementStateSet(int id, int isComplete)
	{
		for (int i = 0; i < achievementSaveInfo.Length; i++) 
		{
			if(achievementSaveInfo[i].id == id)
			{
				achievementSaveInfo [i].isComplete = isComplete;
				data.gameData.achievementSaveInfo [i].isComplete = achievementSaveInfo [i].isComplete;
				break;
			}
		}
	}
	
    /// <summary>
    /// i is an array index. The count is raised by one, and the method returns true only on the
    /// call that moves the state from 1 to 2.
    /// </summary>
    public bool KillMonster(int i)
    {
        bool hasChange = false;

        achievementSaveInfo[i].completeNum++;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;

        if (achievementSaveInfo[i].completeNum >= achievementDate[i].number && achievementSaveInfo[i].isComplete == 1)
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            hasChange = true;
        }

        if (hasChange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps the highest level seen. The raised count goes only into the runtime record here and
    /// reaches gameData when Savedata copies achievementSaveInfo.
    /// </summary>
    public bool LevelChange(int i, int lv)
    {
        bool hasChange = false;

        if (achievementSaveInfo[i].completeNum < lv)
        {
            achievementSaveInfo[i].completeNum = lv;
        }

        if (achievementSaveInfo[i].completeNum >= achievementDate[i].number && achievementSaveInfo[i].isComplete == 1)
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            hasChange = true;
        }

        if (hasChange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Completion needs an exact match: with a target of 10, a value of 12 sets the count but
    /// leaves the state at 1.
    /// </summary>
    public bool Compare(int i, int num)
    {
        bool hasChange = false;

        achievementSaveInfo[i].completeNum = num;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;

        if (achievementSaveInfo[i].completeNum == achievementDate[i].number && achievementSaveInfo[i].isComplete == 1)
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            hasChange = true;
        }

        if (hasChange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds num to the running total and completes once the total reaches the target.
    /// </summary>
    public bool GetGold(int i, int num)
    {
        bool hasChange = false;

        achievementSaveInfo[i].completeNum += num;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;

        if (achievementSaveInfo[i].completeNum >= achievementDate[i].number && achievementSaveInfo[i].isComplete == 1)
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            hasChange = true;
        }

        if (hasChange)
        {
            return true;
        }
        return false;
    }

    public void UpdataTime()
    {
        data.Load();
        // Stores the date LoadPlayer took from the device clock.
        oldTime_day = CurDay_Net;
        oldTime_month = CurMouth_Net;
        oldTime_year = CurYear_Net;
        data.gameData.oldTime_day = oldTime_day;
        data.gameData.oldTime_month = oldTime_month;
        data.gameData.oldTime_year = oldTime_year;
        data.Save();
    }

    /// <summary>
    /// Resets every login-days achievement to count 0 in state 1 in both copies, then saves.
    /// </summary>
    public void UpdateAchievementDateLoginDays()
    {
        data.Load();
        for (int i = 0; i < achievementDate.Length; i++)
        {
            if (achievementDate[i].achievementType == AchievementNamespace.AchievementType.LoginDays)
            {
                achievementSaveInfo[i].completeNum = 0;
                achievementSaveInfo[i].isComplete = 1;
                data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
                data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            }
        }
        data.Save();

    }

    /// <summary>
    /// Completes only when the count equals the target, so calls with the default step of 1 reach
    /// it exactly, while larger steps can pass over it.
    /// </summary>
    public bool AchievementDateLoginDays(int i, int num = 1)
    {
        bool hasChange = false;

        achievementSaveInfo[i].completeNum += num;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;

        if (achievementSaveInfo[i].completeNum == achievementDate[i].number && achievementSaveInfo[i].isComplete == 1)
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            hasChange = true;
        }

        if (hasChange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Once the achievement system exists, it reports one unit and reschedules itself every 60 s;
    /// until then it retries every 5 s without reporting.
    /// </summary>
    public void SetOnlineTimeLength()
    {
		AchievementStatic achievements = AchievementStatic.instance;
        if (achievements != null)
        {
            achievements.Set(AchievementNamespace.AchievementType.OnlineTimeLength, 1);
            Invoke("SetOnlineTimeLength", 60f);
        }
        else
        {
            Invoke("SetOnlineTimeLength", 5f);
        }
    }

    /// <summary>
    /// Resets every online-time achievement to count 0 in state 1 in both copies, then saves.
    /// </summary>
    public void SetOnlineTime()
    {
        data.Load();
        for (int i = 0; i < achievementDate.Length; i++)
        {
            if (achievementDate[i].achievementType == AchievementNamespace.AchievementType.OnlineTimeLength)
            {

                achievementSaveInfo[i].completeNum = 0;
                achievementSaveInfo[i].isComplete = 1;
                data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
                data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            }
        }
        data.Save();

    }

    #region 签到数据操作 ——2015年5月15日13:58:16
    
    /// <summary>
    /// Records today's date from LoadPlayer as the last check-in day and saves the current
    /// CheckDayCanGet array.
    /// </summary>
    public void CheckDayTimeUpdate()
    {
        data.Load();

        LastDay_Checkday = CurDay_Net;
        LastMouth_Checkday = CurMouth_Net;
        LastYear_Checkday = CurYear_Net;

        data.gameData.LastDay_Checkday = LastDay_Checkday;
        data.gameData.LastMouth_Checkday = LastMouth_Checkday;
        data.gameData.LastYear_Checkday = LastYear_Checkday;
        data.gameData.CheckDayCanGet = CheckDayCanGet;

        data.Save();
    }

    /// <summary>
    /// index must be inside CheckDayGeted, or the write throws IndexOutOfRangeException.
    /// </summary>
    public void CheckDayGetedUpdate(int index)
    {
        data.Load();

        CheckDayGeted[index] = true;

        data.gameData.CheckDayGeted[index] = CheckDayGeted[index];

        data.Save();
    }

    #endregion
	
	#region 注册SDK_2015年5月15日14:09:01
	/// <summary>
	/// Like the three methods below, it gets UnityPlayer.currentActivity and calls the activity's
	/// Java method of the same name with the id. The using blocks dispose both Java references
	/// afterwards. These calls work only in an Android build.
	/// </summary>
	public void GuankaStart(string id)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("GuankaStart",id);
		}
	}
	
	public void GuankaSucess(string id)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("GuankaSucess",id);
		}
	}
	
	public void GuanKaFail(string id)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("GuanKaFail",id);
		}
	}

	//礼品包
	public void LibaoShow(string id)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("LibaoShow", id);
		}
	}
	#endregion
}
