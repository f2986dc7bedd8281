/*
 * Fills the Player singleton's data tables from text-table loaders when the scene starts. Start
 * waits a short delay, then Info calls each Load method in a fixed order. Each method reads cells
 * by row and column from its loader, parses them with int.Parse or float.Parse, and writes them
 * into a Player array slot at row minus one, or into a Player dictionary keyed by ID. Row 0 of
 * every table is skipped as the header. Every loop has a fixed row count except the MoJing one,
 * which uses the loader's size. Only the role table is guarded by Player.roleType, and only it
 * ends with Player.Save.
 */
using UnityEngine;
using System.Collections.Generic;
public class LoadTXT : MonoBehaviour {
	/// <summary>
	/// Every loader below is read only through GetDataByRowAndCol(row, col), plus GetSize for
	/// mojingdata; loops start at row 1 because row 0 holds the header names.
	/// </summary>
	public LoadPlayer_EXP exp;								//等级经验
	public LoadRloeData role;								//人物属性
	public LoadWLWData wlw;									//巫灵王
	public LoadMonsterDate mdate;							//怪属性
	public LoadMonsterInfo minfo;							//怪信息
	public LoadMonsterNum mnum;								//怪数量
	public LoadSkillDate _skillDate;						//技能
	public LoadGuanka guanka;								//关卡
	public LoadItemInfo itemInfo;							//物品
	public LoadShopInfo shopInfo;							//商城
	public LoadBuff buff;									//BUFF
	public LoadAchievementDate achievementInfo;				//成就
	public LoadMoJingData mojingdata;						//魔晶

	static Dictionary<string,int> itemReward;				
	static Dictionary<string,int> achievementItemReward;
	static Dictionary<string,int> fightItemReward;
	static Dictionary<string,int> openChestOneReward;
	static Dictionary<string,int> openChestFourReward;
	static Dictionary<string,int> openChestThreeReward;
	void Start () {
		// Info is deferred 0.2 s rather than called here: a loader such as LoadWLWData splits its
		// file into rows only in its own Start, and reading before then would find rows still
		// null.
		Invoke("Info",0.2f);
	}

	/// <summary>
	/// Runs each loader once in this fixed order; an empty or malformed cell makes int.Parse or
	/// float.Parse throw, which ends Info and leaves every later table unloaded. LoadSkillDate runs
	/// before Loadbuff has filled BuffDatas.
	/// </summary>
	void Info()
	{
		LoadExpInfo ();
		LoadRoleInfo ();
		LoadWLWEXP ();
		LoadMdate ();
		LoadMInfo ();
		LoadMNumber ();
		LoadSkillDate ();
		LoadItemInfo ();
		LoadShopInfo ();
		Loadbuff ();
		LoadAchievementInfo ();
		LoadGuankaDate ();
		MoJingDataInit ();
	}

	void LoadGuankaDate()
	{
		Player pv = Player.GetInstance ();
		// Data rows 1..99 go to guankadate[0..98]; if the loader hands back an empty cell for a
		// missing row, int.Parse throws.
		for (int i = 1; i < 100; i++) {
			int ID = int.Parse(guanka.GetDataByRowAndCol(i,0));
			string guankaName = guanka.GetDataByRowAndCol(i,1);					//关卡名称
			int jiangli1 = int.Parse(guanka.GetDataByRowAndCol(i,2));		//奖励类型1
			int jiangli1Num = int.Parse(guanka.GetDataByRowAndCol(i,3));	//奖励数量1
			int jiangli2 = int.Parse(guanka.GetDataByRowAndCol(i,4));		//奖励类型2
			int jiangli2Num = int.Parse(guanka.GetDataByRowAndCol(i,5));	//奖励数量2
			int jiangli3 = int.Parse(guanka.GetDataByRowAndCol(i,6));		//奖励类型3
			int jiangli3Num = int.Parse(guanka.GetDataByRowAndCol(i,7));	//奖励数量3
			int monsterD = int.Parse(guanka.GetDataByRowAndCol(i,8));		//怪id
			int BoosD = int.Parse(guanka.GetDataByRowAndCol(i,9));		//Boos ID

			// Row i lands in slot i - 1, e.g. the first data row (i = 1) fills guankadate[0]; the
			// other fixed-count loaders use the same shift.
			int x = i - 1;
			pv.guankadate[x].id = ID;
			pv.guankadate[x].guankaName = guankaName;
			pv.guankadate[x].jiangli1 = jiangli1;
			pv.guankadate[x].jiangli1Num = jiangli1Num;
			pv.guankadate[x].jiangli2 = jiangli2;
			pv.guankadate[x].jiangli2Num = jiangli2Num;
			pv.guankadate[x].jiangli3 = jiangli3;
			pv.guankadate[x].jiangli3Num = jiangli3Num;
			pv.guankadate[x].monsterD = monsterD;
			pv.guankadate[x].BoosD = BoosD;

		}
	}								//	关卡

	void Loadbuff()
	{
		Player pv = Player.GetInstance ();
		// Data rows 1..50 go to buff[0..49], and each is also added to BuffDatas under its ID
		// column.
		for (int i = 1; i < 51; i++) {
			int ID = int.Parse(buff.GetDataByRowAndCol(i,0));
			string bufname = buff.GetDataByRowAndCol(i,1);		//name

			int debuff = int.Parse(buff.GetDataByRowAndCol(i,2));					//buff or debuff
			int type = int.Parse(buff.GetDataByRowAndCol(i,3));		//增加或减少
			int attriID = int.Parse(buff.GetDataByRowAndCol(i,4));	//属性ID
			// Columns are read out of order: column 5 (_kind) is parsed further down, columns 13
			// and 14 are not read, and the description comes from column 15.
			float num = float.Parse(buff.GetDataByRowAndCol(i,6)); 					//数值
			int chixu = int.Parse(buff.GetDataByRowAndCol(i,7));			//1为持续，0为不持续
			float time = float.Parse(buff.GetDataByRowAndCol(i,8));		//buff持续时间(只对持续型有效)
			string spriteName = buff.GetDataByRowAndCol(i,9);	//buff特效
			string ziyuan = buff.GetDataByRowAndCol(i,10);		//buff资源
			int diejia = int.Parse(buff.GetDataByRowAndCol(i,11));	//是否可叠加
			int tidai = int.Parse(buff.GetDataByRowAndCol(i,12));		//替代BUFF
			int _kind = int.Parse(buff.GetDataByRowAndCol(i,5));			//BUFF值类型
			string miaosu = buff.GetDataByRowAndCol(i,15);		//描述
			
			int x = i - 1;
			pv.buff[x].buff_id = ID;
			pv.buff[x].buff_name = bufname;
			pv.buff[x].buff_debuff = debuff;
			pv.buff[x].buff_type = type;
			pv.buff[x].buff_ShuxingID = attriID;
			pv.buff[x].buff_zhi = num;
			pv.buff[x].buff_chixu = chixu;
			pv.buff[x].buff_time = time;
			pv.buff[x].buff_spritename = spriteName;
			pv.buff[x].buff_ziyuan = ziyuan;
			pv.buff[x].buff_diejia = diejia;
			pv.buff[x].buff_tidai = tidai;
			pv.buff[x].buff_miaosu = miaosu;
			pv.buff[x].buff_ZhiKind = _kind;
			// The entry is added only after all its fields are set, and it is keyed by ID rather
			// than by slot, so lookups by buff ID do not depend on row position.
			pv.BuffDatas.Add(ID,pv.buff[x]);
		}
				
	}						//	BUFF数据表

	void LoadSkillDate()
	{
		Player pv = Player.GetInstance ();
		// Fifteen skill rows fill skilldate[0..14].
		for (int i = 1; i < 16; i++) {
			int ID = int.Parse(_skillDate.GetDataByRowAndCol(i,0));
			string Skillname = _skillDate.GetDataByRowAndCol(i,1);			//技能名称
			string skilljieshao = _skillDate.GetDataByRowAndCol(i,2);		//技能介绍
			int skillxiaoguo = int.Parse(_skillDate.GetDataByRowAndCol(i,3));		//技能效果
			string Skillspritename = _skillDate.GetDataByRowAndCol(i,4);	//技能资源
			float Skilllengque = float.Parse(_skillDate.GetDataByRowAndCol(i,5));		//技能冷却
			int MoShiID1 = int.Parse(_skillDate.GetDataByRowAndCol(i,6));			//被动技能BUFF
			int MoShiID2 = int.Parse(_skillDate.GetDataByRowAndCol(i,7));			//主动技能BUFF
			int MoShiID3 = int.Parse(_skillDate.GetDataByRowAndCol(i,8));			//魔晶
			int MoShiID4 = int.Parse(_skillDate.GetDataByRowAndCol(i,9));			//魔晶
			int MoShiID5 = int.Parse(_skillDate.GetDataByRowAndCol(i,10));		//魔晶
			float ShengJiXishu = float.Parse(_skillDate.GetDataByRowAndCol(i,11));	//升级系数
			int MaxLV = int.Parse(_skillDate.GetDataByRowAndCol(i,12));			//技能等级上限
			int skillgold = int.Parse(_skillDate.GetDataByRowAndCol(i,13));		//技能升级消耗


			int x = i - 1;
			pv.skilldate[x].ID = ID;
			pv.skilldate[x].SkillName = Skillname;
			pv.skilldate[x].SkillJieshao = skilljieshao;
			pv.skilldate[x].SkillXiaoguo = skillxiaoguo;
			pv.skilldate[x].SkillSpriteName = Skillspritename;
			pv.skilldate[x].SkillLengque = Skilllengque;
			pv.skilldate[x].MoShiID1 = MoShiID1;
			pv.skilldate[x].MoShiID2 = MoShiID2;
			pv.skilldate[x].MoShiID3 = MoShiID3;
			pv.skilldate[x].MoShiID4 = MoShiID4;
			pv.skilldate[x].MoShiID5 = MoShiID5;
			pv.skilldate[x].ShengJiXishu = ShengJiXishu;
			pv.skilldate[x].MaxLV = MaxLV;
			pv.skilldate[x].Skillgold = skillgold;
		}
		// Called once after the loop, so it runs with all fifteen skill entries already in place.
		pv.SkillBuffIDInit ();

	}				//技能数据

	void LoadMNumber()
	{
		Player pv = Player.GetInstance ();
		// 396 data rows fill monsternum[0..395]; each row names up to three monster IDs, each with
		// its own count.
		for (int i = 1; i < 397; i++) {
			int ID = int.Parse(mnum.GetDataByRowAndCol(i,0));
			int weizhi = int.Parse(mnum.GetDataByRowAndCol(i,1));				//出现位置
			int leixin = int.Parse(mnum.GetDataByRowAndCol(i,2));				//怪类型
			int wg1 = int.Parse(mnum.GetDataByRowAndCol(i,3));				//怪物ID1
			int wgs1 = int.Parse(mnum.GetDataByRowAndCol(i,4));				//怪物数量1
			int wg2 = int.Parse(mnum.GetDataByRowAndCol(i,5));				//怪物ID2
			int wgs2 = int.Parse(mnum.GetDataByRowAndCol(i,6));				//怪物数量2
			int wg3 = int.Parse(mnum.GetDataByRowAndCol(i,7));				//怪物ID3
			int wgs3 = int.Parse(mnum.GetDataByRowAndCol(i,8));				//怪物数量3

			int x = i - 1;
			pv.monsternum[x].ID = ID;
			pv.monsternum[x].Weizhi = weizhi;
			pv.monsternum[x].Type = leixin;
			pv.monsternum[x].monsterID_1 = wg1;
			pv.monsternum[x].monsterNumber_1 = wgs1;
			pv.monsternum[x].monsterID_2 = wg2;
			pv.monsternum[x].monsterNumber_2 = wgs2;
			pv.monsternum[x].monsterID_3 = wg3;
			pv.monsternum[x].monsterNumber_3 = wgs3;
		}
	}					//	怪数量

	void LoadMInfo()
	{
		Player pv = Player.GetInstance ();
		// Only nine monster-info rows (i = 1..9) are loaded, into monsterinfo[0..8].
		for (int i = 1; i < 10; i++) {	
			int ID = int.Parse(minfo.GetDataByRowAndCol(i,0));
			string name = minfo.GetDataByRowAndCol(i,1);				//怪物名称
			string nameAdress = minfo.GetDataByRowAndCol(i,2);			//怪物资源
			float scal = float.Parse(minfo.GetDataByRowAndCol(i,3));				//怪物缩放
			float beishu = float.Parse(minfo.GetDataByRowAndCol(i,4));			//攻击系数
			float beishu2 = float.Parse(minfo.GetDataByRowAndCol(i,5));			//护甲系数
			float beishu3 = float.Parse(minfo.GetDataByRowAndCol(i,6));			//生命系数

			int x = i - 1;
			pv.monsterinfo[x].ID = ID;
			pv.monsterinfo[x].name = name;
			pv.monsterinfo[x].path = nameAdress;
			pv.monsterinfo[x].scale = scal;
			pv.monsterinfo[x].atkCoefficient = beishu;
			pv.monsterinfo[x].armorCoefficient = beishu2;
			pv.monsterinfo[x].hpCoefficient = beishu3;
		}

	}			//	怪信息

	void LoadMdate()
	{
		Player pv = Player.GetInstance ();
		// Covers 99 rows, the same count as LoadGuankaDate, and the table's ID column is stored as
		// GuankaID.
		for (int i = 1; i < 100; i++) {
			
			int ID = int.Parse(mdate.GetDataByRowAndCol(i,0));
			int atk = int.Parse(mdate.GetDataByRowAndCol(i,1));				//怪攻
			int armo = int.Parse(mdate.GetDataByRowAndCol(i,2));				//怪甲
			int hp = int.Parse(mdate.GetDataByRowAndCol(i,3));				//怪血
			float baoji = float.Parse(mdate.GetDataByRowAndCol(i,4));				//怪暴击
			float shanbi = float.Parse(mdate.GetDataByRowAndCol(i,5));			//怪闪避
			int xiaoGold = int.Parse(mdate.GetDataByRowAndCol(i,6));			//小怪金币
			int maxGold = int.Parse(mdate.GetDataByRowAndCol(i,7));			//奖励金币
			int bossatk = int.Parse(mdate.GetDataByRowAndCol(i,8));	//BOSS攻
			int bossarmo = int.Parse(mdate.GetDataByRowAndCol(i,9));		//BOSS甲
			int bosshp = int.Parse(mdate.GetDataByRowAndCol(i,10));			//BOSS血量
			float bossbaoji = float.Parse(mdate.GetDataByRowAndCol(i,11));		//BOSS暴击
			float bossshanbi = float.Parse(mdate.GetDataByRowAndCol(i,12));		//BOSS闪避
			int XiaoExp = int.Parse(mdate.GetDataByRowAndCol(i,13));			//小怪经验
			int MaxExp = int.Parse(mdate.GetDataByRowAndCol(i,14));			//BOSS经验

			int x = i - 1;
			pv.monsterdate[x].GuankaID = ID;
			pv.monsterdate[x].MonsterAtk = atk;
			pv.monsterdate[x].MonsterArmor = armo;
			pv.monsterdate[x].MonsterHp = hp;
			pv.monsterdate[x].MonsterBaoJi = baoji;
			pv.monsterdate[x].MonsterShanBi = shanbi;
			pv.monsterdate[x].XiaoGold = xiaoGold;
			pv.monsterdate[x].MaxGold = maxGold;
			pv.monsterdate[x].BossAtk = bossatk;
			pv.monsterdate[x].BossArmor = bossarmo;
			pv.monsterdate[x].Bosshp = bosshp;
			pv.monsterdate[x].BossShanbi = bossshanbi;
			pv.monsterdate[x].BossBaoji = bossbaoji;
			pv.monsterdate[x].XiaoExp = XiaoExp;
			pv.monsterdate[x].BossExp = MaxExp;
		}

	}			//	怪属性

	void LoadExpInfo()
	{
		Player pv = Player.GetInstance ();
		// The bound here is i <= 100 instead of the i < N form used elsewhere, so rows 1..100 fill
		// lv_exp[0..99].
		for (int i = 1; i <= 100; i++) {
			int lv = int.Parse(exp.GetDataByRowAndCol(i,0));
			int num = int.Parse(exp.GetDataByRowAndCol(i,1));
			int x = i - 1;
			pv.lv_exp[x]._Lv = lv;
			pv.lv_exp[x]._Exp = num;
		}
	} 					//	人物升级经验

	void LoadRoleInfo() 
	{
		Player pv = Player.GetInstance ();
		
		// When roleType is already true, the whole role table is skipped, including InitRoleData
		// and Save.
		if (pv.roleType)
		{
			return;
		}
		// SetRoleType is called before any row is parsed, so it has already run even if a later
		// parse throws.
		pv.SetRoleType ();
		// Five role rows fill roleinfo[0..4].
		for (int i = 1; i < 6; i++) {
			int role_id = int.Parse(role.GetDataByRowAndCol(i,0));				//ID
			string role_spriteName =   role.GetDataByRowAndCol(i,1);	//资源名称
			string role_name =  role.GetDataByRowAndCol(i,2);				//角色名称
			int role_Atk = int.Parse(role.GetDataByRowAndCol(i,3));				//物理攻击
			int role_Armor = int.Parse(role.GetDataByRowAndCol(i,4));				//物理防御
			int role_hp = int.Parse(role.GetDataByRowAndCol(i,5));				//生命
			float role_hprecover = float.Parse(role.GetDataByRowAndCol(i,6));			//生命恢复
			int role_speed = int.Parse(role.GetDataByRowAndCol(i,7));				//速度
			int role_skillID_1 = int.Parse(role.GetDataByRowAndCol(i,8));			//主动技能ID
			int role_skillID_2 = int.Parse(role.GetDataByRowAndCol(i,9));			//被动技能ID
			int role_skillID_3 = int.Parse(role.GetDataByRowAndCol(i,10));		//魔晶被动ID
			int role_gold = int.Parse(role.GetDataByRowAndCol(i,11));				//金币数量
			int role_Lvsuo = int.Parse(role.GetDataByRowAndCol(i,12));			//解锁等级
			float role_BaoJi = float.Parse(role.GetDataByRowAndCol(i,13));			//暴击
			float role_ShanBi = float.Parse(role.GetDataByRowAndCol(i,14));			//闪避
			float role_Gongji = float.Parse(role.GetDataByRowAndCol(i,15));			//每级攻击成长
			float role_Fangyu = float.Parse(role.GetDataByRowAndCol(i,16));			//每级护甲消长
			float role_Shengming = float.Parse(role.GetDataByRowAndCol(i,17));		//每级生命成长
			float role_BaoJiXishu = float.Parse(role.GetDataByRowAndCol(i,18));		//每级暴击
			float role_ShanBiXishu = float.Parse(role.GetDataByRowAndCol(i,19));		//每机闪避
			float role_SkillXishu_1 = float.Parse(role.GetDataByRowAndCol(i,20));		//技能系数
			float role_SkillXishu_2 = float.Parse(role.GetDataByRowAndCol(i,21));  	//技能系数
			float role_SkillXishu_3 = float.Parse(role.GetDataByRowAndCol(i,22));		//技能系数


			int x = i- 1;
			pv.roleinfo[x].role_id = role_id;
			pv.roleinfo[x].role_Spritename = role_spriteName;
			pv.roleinfo[x].role_name = role_name;
			pv.roleinfo[x].role_Atk = role_Atk;
			pv.roleinfo[x].role_Armor = role_Armor;
			pv.roleinfo[x].role_hp = role_hp;
			pv.roleinfo[x].role_hprecover = role_hprecover;
			pv.roleinfo[x].role_speed = role_speed;
			pv.roleinfo[x].role_skillID_1 = role_skillID_1;
			pv.roleinfo[x].role_skillID_2 = role_skillID_2;
			pv.roleinfo[x].role_skillID_3 = role_skillID_3;
			pv.roleinfo[x].role_gold = role_gold;
			pv.roleinfo[x].role_Lvsuo = role_Lvsuo;
			pv.roleinfo[x].role_BaoJi = role_BaoJi;
			pv.roleinfo[x].role_ShanBi = role_ShanBi;
			pv.roleinfo[x].role_Gongji = role_Gongji;
			pv.roleinfo[x].role_Fangyu = role_Fangyu;
			pv.roleinfo[x].role_Shengming = role_Shengming;
			pv.roleinfo[x].role_BaoJiXishu = role_BaoJiXishu;
			pv.roleinfo[x].role_ShanBiXishu = role_ShanBiXishu;
			pv.roleinfo[x].role_SkillXishu_1 = role_SkillXishu_1;
			pv.roleinfo[x].role_SkillXishu_2 = role_SkillXishu_2;
			pv.roleinfo[x].role_SkillXishu_3 = role_SkillXishu_3;
			// Each role's slot index and its filled entry go to InitRoleData right after the row
			// is stored, one role at a time.
			pv.InitRoleData(x,pv.roleinfo[x]);
		}
		// Save runs once, after all five roles have been stored and initialised.
		pv.Save ();
	}				//人物表


	void LoadWLWEXP()
	{
		Player pv = Player.GetInstance ();
		// Rows 1..100 fill wlwdata[0..99], one level per row.
		for (int i = 1; i < 101; i++) {
			int role_Lv = int.Parse(wlw.GetDataByRowAndCol(i,0));
			int role_Exp = int.Parse(wlw.GetDataByRowAndCol(i,1));
			int role_Atk = int.Parse(wlw.GetDataByRowAndCol(i,2));
			int role_Armor = int.Parse(wlw.GetDataByRowAndCol(i,3));
			int role_hp = int.Parse(wlw.GetDataByRowAndCol(i,4));
			float role_BaoJi = float.Parse(wlw.GetDataByRowAndCol(i,5));
			float role_ShanBi = float.Parse(wlw.GetDataByRowAndCol(i,6));
			int x = i - 1;
			pv.wlwdata[x].role_Lv = role_Lv;
			pv.wlwdata[x].role_Exp = role_Exp;
			pv.wlwdata[x].role_Atk = role_Atk;
			pv.wlwdata[x].role_Armor = role_Armor;
			pv.wlwdata[x].role_hp = role_hp;
			pv.wlwdata[x].role_BaoJi = role_BaoJi;
			pv.wlwdata[x].role_ShanBi = role_ShanBi;

		}
	}						// 巫灵王

	void LoadItemInfo()
	{
		Player pv = Player.GetInstance ();
		// 43 item rows fill itemDate[0..42], written in place through i - 1 with no local copies.
		for (int i = 1; i < 44; i++) {
			pv.itemDate[i-1].ID = int.Parse(itemInfo.GetDataByRowAndCol(i,0));
			pv.itemDate[i-1].ItemIcon = itemInfo.GetDataByRowAndCol(i,1);
			pv.itemDate[i-1].ItemName = itemInfo.GetDataByRowAndCol(i,2);
			// Column 3 is matched as text. A code outside "1".."8" assigns nothing, so ItemType
			// keeps the slot's prior value, and that value then decides how column 5 is read
			// below.
			switch (itemInfo.GetDataByRowAndCol(i,3))
			{
			case "1": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.Exp;break;			//经验
			case "2": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.Gold;break;		//金币
			case "3": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.Zuan;break;		//钻石
			case "4": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.FixedBox;break;	//固定宝箱
			case "5": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.RandomBox;break;	//随机宝箱
			case "6": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.AchievementItem;break;	//成就道具
			case "7": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.FightingItem;break;//战斗道具
			case "8": pv.itemDate[i-1].ItemType = ItemNamespace.ItemType.Powersource;break;	//强化剂
			}

			pv.itemDate[i-1].UseLv = int.Parse(itemInfo.GetDataByRowAndCol(i,4));
			// Column 5 is read according to type; for Powersource it is "atk:def:hp", e.g.
			// "10:5:50" gives Atk 10, Def 5, Hp 50.
			if (pv.itemDate[i-1].ItemType == ItemNamespace.ItemType.Powersource)
			{
				string[] _str = itemInfo.GetDataByRowAndCol(i,5).Split(':');
				pv.itemDate[i-1].AddAttribute.Atk = int.Parse(_str[0]);
				pv.itemDate[i-1].AddAttribute.Def = int.Parse(_str[1]);
				pv.itemDate[i-1].AddAttribute.Hp = int.Parse(_str[2]);
			}
			else if (pv.itemDate[i-1].ItemType == ItemNamespace.ItemType.FixedBox || pv.itemDate[i-1].ItemType == ItemNamespace.ItemType.RandomBox)
			{
				// For both box types, column 5 is a flat list of id:num:per triples.
				string[] _str = itemInfo.GetDataByRowAndCol(i,5).Split(':');
				// There is one award per triple: e.g. "101:2:0.5:102:1:0.5" splits into 6 parts,
				// giving 2 awards with ids "101" and "102".
				pv.itemDate[i-1].BaoAward = new ItemNamespace.BoxAward[_str.Length/3];
				for (int h = 0,j = 0;h < _str.Length;h+=3, j++)
				{
					pv.itemDate[i-1].BaoAward[j].id = _str[h];
					pv.itemDate[i-1].BaoAward[j].num = int.Parse(_str[h+1]);
					pv.itemDate[i-1].BaoAward[j].per = float.Parse(_str[h+2]);
					// Each award's chance is added onto BoxAllPer rather than assigned; the
					// example above adds 0.5 + 0.5 = 1.0.
					pv.itemDate[i-1].BoxAllPer += pv.itemDate[i-1].BaoAward[j].per;
				}
			}
			else
			{
				// Every other item type keeps column 5 as the raw string.
				pv.itemDate[i-1].Value = itemInfo.GetDataByRowAndCol(i,5);
			}
			pv.itemDate[i-1].BoxAbstractNum = int.Parse(itemInfo.GetDataByRowAndCol(i,6));
			pv.itemDate[i-1].SuperpositionNum = int.Parse(itemInfo.GetDataByRowAndCol(i,7));

			// As with ItemType, a code outside "1".."3" leaves UseType as it was.
			switch (itemInfo.GetDataByRowAndCol(i,8))
			{
				case "1": pv.itemDate[i-1].UseType = ItemNamespace.UseType.BagUse;break;		//需要上一级菜单
				case "2": pv.itemDate[i-1].UseType = ItemNamespace.UseType.AtonceUse;break;		//立即获得
				case "3": pv.itemDate[i-1].UseType = ItemNamespace.UseType.FightingUse;break;	//战斗需要使用
			}
			pv.itemDate[i-1].Des = itemInfo.GetDataByRowAndCol(i,9);
			pv.itemDate[i-1].BoxItemNum = int.Parse(itemInfo.GetDataByRowAndCol(i,10));		//物品数量
		}
	} // 物品

	void LoadShopInfo()
	{
		Player pv = Player.GetInstance ();
		// 42 shop rows fill shopDate[0..41].
		for (int i = 1; i < 43; i++) {
			// The shop id, item id and bag id stay strings; only num and price are parsed.
			pv.shopDate[i-1].id = shopInfo.GetDataByRowAndCol(i,0);
			// Code "99" maps to LeafType.No, and any code outside the listed ones leaves leafType
			// unchanged; the money-type switch below behaves the same way.
			switch (shopInfo.GetDataByRowAndCol(i,1))
			{
			case "1": pv.shopDate[i-1].leafType = GoodsNamespace.LeafType.Recommended;break;
			case "2": pv.shopDate[i-1].leafType = GoodsNamespace.LeafType.Fighting;break;
			case "3": pv.shopDate[i-1].leafType = GoodsNamespace.LeafType.Bag;break;
			case "4": pv.shopDate[i-1].leafType = GoodsNamespace.LeafType.Diamond;break;
			case "99": pv.shopDate[i-1].leafType = GoodsNamespace.LeafType.No;break;
			}
			switch (shopInfo.GetDataByRowAndCol(i,2))
			{
			case "1": pv.shopDate[i-1].moneyType = GoodsNamespace.MoneyType.Diamond;break;
			case "2": pv.shopDate[i-1].moneyType = GoodsNamespace.MoneyType.Rmb;break;
			}
			pv.shopDate[i-1].itemId = shopInfo.GetDataByRowAndCol(i,3);
			pv.shopDate[i-1].itmeName = shopInfo.GetDataByRowAndCol(i,4);
			pv.shopDate[i-1].num = int.Parse(shopInfo.GetDataByRowAndCol(i,5));
			pv.shopDate[i-1].price = float.Parse(shopInfo.GetDataByRowAndCol(i,6));
			pv.shopDate[i-1].bagId = shopInfo.GetDataByRowAndCol(i,7);
		}
	}	// 商城

	void LoadAchievementInfo()
	{
		Player pv = Player.GetInstance();
		// 144 achievement rows fill achievementDate[0..143]; both type columns are text codes, and
		// an unmatched code sets nothing.
		for (int i = 1; i < 145; i++)
		{
			pv.achievementDate[i-1].id = int.Parse(achievementInfo.GetDataByRowAndCol(i,0));
			switch (achievementInfo.GetDataByRowAndCol(i,1))
			{
			case "1" : pv.achievementDate[i-1].leafType = AchievementNamespace.LeafType.Other;break;
			case "2" : pv.achievementDate[i-1].leafType = AchievementNamespace.LeafType.Fighting;break;
			case "3" : pv.achievementDate[i-1].leafType = AchievementNamespace.LeafType.GrowUp;break;
			case "4" : pv.achievementDate[i-1].leafType = AchievementNamespace.LeafType.PassThrough;break;
			}
			pv.achievementDate[i-1].des = achievementInfo.GetDataByRowAndCol(i,2);
			switch (achievementInfo.GetDataByRowAndCol(i,3))
			{
			case "1": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.KillMonsterNum;break;
			case "2": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.SkillLevel;break;
			case "3": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.SingleBattleItemUseNum;break;
			case "4": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.UnlockRole;break;
			case "5": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.RoleLevel;break;
			case "6": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.PlayerLevel;break;
			case "7": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.Checkpoint;break;
			case "8": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.GetGoldNum;break;
			case "9": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.OnlineTimeLength;break;
			case "10": pv.achievementDate[i-1].achievementType = AchievementNamespace.AchievementType.LoginDays;break;
			}
			pv.achievementDate[i-1].number = int.Parse(achievementInfo.GetDataByRowAndCol(i,4));
			pv.achievementDate[i-1].rewardItem = int.Parse(achievementInfo.GetDataByRowAndCol(i,5));
			pv.achievementDate[i-1].rewardNum = int.Parse(achievementInfo.GetDataByRowAndCol(i,6));
		}
	}//成就

	void MoJingDataInit()
	{
		Player pv = Player.GetInstance();
		// Only this loop takes its bound from the loader. It skips row 0 and the last row, e.g.
		// GetSize() 12 gives i = 1..10.
		for (int i = 1; i < mojingdata.GetSize() - 1; ++i)//最后一行减去
		{
			MoJingDataStruct temp;				
			temp = new MoJingDataStruct();
			// Newlines are stripped from the ID cell before parsing, which matches loaders that
			// split lines on '\r' and leave each later line's leading \n in column 0.
			temp.id = int.Parse(mojingdata.GetDataByRowAndCol(i,0).Replace("\n",string.Empty));
			temp.name = mojingdata.GetDataByRowAndCol(i,1);
			temp.iconame = mojingdata.GetDataByRowAndCol(i,2);
			temp.colortype = int.Parse(mojingdata.GetDataByRowAndCol(i,3));
			temp.buffid = int.Parse(mojingdata.GetDataByRowAndCol(i,4));
			temp.jiesuolv_role =  int.Parse(mojingdata.GetDataByRowAndCol(i,5));
			temp.describe = mojingdata.GetDataByRowAndCol(i,6);
			// Each row becomes a fresh struct stored in mojingdatas under its parsed id.
			pv.mojingdatas.Add(temp.id,temp);
		}
	}
}                                                                    //魔晶
