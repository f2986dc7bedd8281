/*
 * Shows a panel for one skill of the current role. It lets the player pick that skill among the
 * role's three and pick one of five bonus slots for it. Show builds a lookup of the player's skill
 * data on first use, stores the chosen skill ID in curskillid, redraws everything through Init and
 * BuffInit, and slides target in with DOTween. The skill clicks and bonus clicks change curskillid
 * or the player's stored slot index and redraw through the same two methods. Close and
 * HideMoJingPanel hide the panel and reset curskillid, so the toggle check in Show does not match
 * the last skill. Buff clicks and Close call wlwskillbuffnameinit, which Show assigns, so Show
 * must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class MoJingPanel : MonoBehaviour {

	//起始点和终点
	public Vector3 from;
	/// <summary>
	/// Show snaps target to from and slides it to to over 0.2 seconds, and Close runs the reverse
	/// slide.
	/// </summary>
	public Vector3 to;
	//目标物体
	public Transform target;
	//图标
	public Image Skill1ico1;
	/// <summary>
	/// Each select mark is shown only for the skill slot whose ID string equals curskillid.
	/// </summary>
	public GameObject Skill1ico1SelectMark;
	public Image Skill1ico2;
	public GameObject Skill1ico2SelectMark;
	public Image Skill1ico3;
	public GameObject Skill1ico3SelectMark;
	
	//技能加成描述
	public Text BuffName;
	public Text BuffDescribe;
	
	//技能加成图标
	public Image Buff1Partent;
	/// <summary>
	/// The private image, name and selection objects for each slot are children of the matching
	/// Partent image, looked up once by Initobject.
	/// </summary>
	private Image Buff1;
	private Text Buff1Name;
	private GameObject Buff1Selected;
	public Image Buff2Partent;
	private Image Buff2;
	private Text Buff2Name;
	private GameObject Buff2Selected;
	public Image Buff3Partent;
	private Image Buff3;
	private Text Buff3Name;
	private GameObject Buff3Selected;
	public Image Buff4Partent;
	private Image Buff4;
	private Text Buff4Name;
	private GameObject Buff4Selected;
	public Image Buff5Partent;
	private Image Buff5;
	private Text Buff5Name;
	private GameObject Buff5Selected;
	
	/// <summary>
	/// Indexed by the colortype of each bonus entry, so it needs more entries than the largest
	/// colortype used.
	/// </summary>
	public Color[] Colors;
	
	//缓存数据组件
	Dictionary<string,SkillDate> SkillDatas = new Dictionary<string, SkillDate>();
	//是否被初始化
	private bool ISInit;
	//当前技能ID
	private string curskillid ;
	
	//当前技能加成ID
	private int  CurBuffIndex;
	
	/// <summary>
	/// Show overwrites whatever is assigned here with the first WlWSkillBuffNameInit found under
	/// this object's parent.
	/// </summary>
	public WlWSkillBuffNameInit wlwskillbuffnameinit;
	
	/// <summary>
	/// Each Partent must have children named NameText, Image and Selected, or the Find or
	/// GetComponent chain fails with a null reference.
	/// </summary>
	private void  Initobject()
	{
		Buff1Name = Buff1Partent.transform.Find("NameText").GetComponent<Text>();
		Buff2Name = Buff2Partent.transform.Find("NameText").GetComponent<Text>();
		Buff3Name = Buff3Partent.transform.Find("NameText").GetComponent<Text>();
		Buff4Name = Buff4Partent.transform.Find("NameText").GetComponent<Text>();
		Buff5Name = Buff5Partent.transform.Find("NameText").GetComponent<Text>();
		Buff1 = Buff1Partent.transform.Find("Image").GetComponent<Image>();
		Buff2 = Buff2Partent.transform.Find("Image").GetComponent<Image>();
		Buff3 = Buff3Partent.transform.Find("Image").GetComponent<Image>();
		Buff4 = Buff4Partent.transform.Find("Image").GetComponent<Image>();
		Buff5 = Buff5Partent.transform.Find("Image").GetComponent<Image>();
		Buff1Selected = Buff1Partent.transform.Find("Selected").gameObject;
		Buff2Selected = Buff2Partent.transform.Find("Selected").gameObject;
		Buff3Selected = Buff3Partent.transform.Find("Selected").gameObject;
		Buff4Selected = Buff4Partent.transform.Find("Selected").gameObject;
		Buff5Selected = Buff5Partent.transform.Find("Selected").gameObject;
		
		// The lookup is keyed by each skill's ID as a string and filled only here, so later
		// changes to player.skilldate are not seen, and a duplicate ID makes Add throw.
		Player player=Player.GetInstance();
		
		for(int i=0;i<player.skilldate.Length;i++)
		{
			SkillDatas.Add(player.skilldate[i].ID.ToString(),player.skilldate[i]);
		}
		
		// Set last, so if anything above throws, the next Show runs Initobject again.
		ISInit=true;
	}
	
	/// <summary>
	/// 做一个初始化
	/// 对状态进行处理
	/// </summary>
	private void  Init()
	{
		Player player=Player.GetInstance();
		// All three marks are cleared first, so at most the one slot matching curskillid ends up
		// marked, and none if curskillid belongs to no slot.
		Skill1ico1SelectMark.SetActive(false);
		Skill1ico2SelectMark.SetActive(false);
		Skill1ico3SelectMark.SetActive(false);
		
		//图片显示
		
		string skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_1.ToString();
		
		// SkillDatas[skillId] throws if this skill ID is missing from player.skilldate.
		Skill1ico1.overrideSprite=Resources.Load("Image/"+SkillDatas[skillId].SkillSpriteName,typeof(Sprite))as Sprite;
		// The string comparison works because curskillid is set from the same ToString form of the
		// role skill IDs.
		if(skillId==curskillid)
		{
			Skill1ico1SelectMark.SetActive(true);
		}
		
		skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_2.ToString();
		
		Skill1ico2.overrideSprite=Resources.Load("Image/"+SkillDatas[skillId].SkillSpriteName,typeof(Sprite))as Sprite;
		if(skillId==curskillid)
		{
			Skill1ico2SelectMark.SetActive(true);
		}
		
		skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_3.ToString();

		Skill1ico3.overrideSprite=Resources.Load("Image/"+SkillDatas[skillId].SkillSpriteName,typeof(Sprite))as Sprite;
		
		if(skillId==curskillid)
		{
			Skill1ico3SelectMark.SetActive(true);
		}
		
		
		//初始化技能加成图标
		BuffInit();
	}
	
	/// <summary>
	/// 初始化技能加成的图标和菜单
	/// </summary>
	void BuffInit()
	{
		Player player=Player.GetInstance();
		// The role index is GengHuanID minus 1001, so GengHuanID 1003 reads Roledata[2]; the same
		// offset is used for roleinfo throughout.
		int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
		
		Buff1Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID1].name;
		Buff2Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID2].name;
		Buff3Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID3].name;
		Buff4Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID4].name;
		Buff5Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID5].name;
		
		// All five slots are reset to 0.7 alpha and unselected; CrossFadeAlpha with duration 0
		// applies at once. Locked and selected slots then override this below.
		Buff1Partent.CrossFadeAlpha(0.7f,0,true);
		Buff2Partent.CrossFadeAlpha(0.7f,0,true);
		Buff3Partent.CrossFadeAlpha(0.7f,0,true);
		Buff4Partent.CrossFadeAlpha(0.7f,0,true);
		Buff5Partent.CrossFadeAlpha(0.7f,0,true);
		Buff1.CrossFadeAlpha(0.7f,0,true);
		Buff2.CrossFadeAlpha(0.7f,0,true);
		Buff3.CrossFadeAlpha(0.7f,0,true);
		Buff4.CrossFadeAlpha(0.7f,0,true);
		Buff5.CrossFadeAlpha(0.7f,0,true);
		
		Buff1Selected.SetActive(false);
		Buff2Selected.SetActive(false);
		Buff3Selected.SetActive(false);
		Buff4Selected.SetActive(false);
		Buff5Selected.SetActive(false);
		
		//刷新技能加成
		if(playerrolelv<player.mojingdatas[SkillDatas[curskillid].MoShiID1].jiesuolv_role)
		{
			// A slot is locked when the role level is below its unlock level, for example level 10
			// against 15. The slot is dimmed to 0.5 and its name becomes "15" plus the fixed
			// suffix.
			Buff1Partent.CrossFadeAlpha(0.5f,0,true);
			Buff1.CrossFadeAlpha(0.5f,0,true);
			Buff1Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID1].jiesuolv_role+"级解锁";

		}

		if(playerrolelv<player.mojingdatas[SkillDatas[curskillid].MoShiID2].jiesuolv_role)
		{
			Buff2Partent.CrossFadeAlpha(0.5f,0,true);
			Buff2.CrossFadeAlpha(0.5f,0,true);
			Buff2Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID2].jiesuolv_role+"级解锁";
		}

		if(playerrolelv<player.mojingdatas[SkillDatas[curskillid].MoShiID3].jiesuolv_role)
		{
			Buff3Partent.CrossFadeAlpha(0.5f,0,true);
			Buff3.CrossFadeAlpha(0.5f,0,true);
			Buff3Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID3].jiesuolv_role+"级解锁";
		}

		if(playerrolelv<player.mojingdatas[SkillDatas[curskillid].MoShiID4].jiesuolv_role)
		{
			Buff4Partent.CrossFadeAlpha(0.5f,0,true);
			Buff4.CrossFadeAlpha(0.5f,0,true);
			Buff4Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID4].jiesuolv_role+"级解锁";
		}

		if(playerrolelv<player.mojingdatas[SkillDatas[curskillid].MoShiID5].jiesuolv_role)
		{
			Buff5Partent.CrossFadeAlpha(0.5f,0,true);
			Buff5.CrossFadeAlpha(0.5f,0,true);
			Buff5Name.text=player.mojingdatas[SkillDatas[curskillid].MoShiID5].jiesuolv_role+"级解锁";
		}
		
		// The stored slot index for this skill is read by parsing curskillid as an integer. Only 0
		// to 4 mark a slot and fill BuffName and BuffDescribe; any other value leaves both texts
		// as they were. The switch runs after the lock pass, so a stored slot that is locked is
		// still shown at full alpha.
		switch(player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)])
		{
			case 0:
				Buff1Partent.CrossFadeAlpha(1,0,true);
				Buff1.CrossFadeAlpha(1,0,true);
				BuffName.text=player.mojingdatas[SkillDatas[curskillid].MoShiID1].name;
				BuffDescribe.text=player.mojingdatas[SkillDatas[curskillid].MoShiID1].describe;
				Buff1Selected.SetActive(true);
				break;
			case 1:
				Buff2Partent.CrossFadeAlpha(1,0,true);
				Buff2.CrossFadeAlpha(1,0,true);
				BuffName.text=player.mojingdatas[SkillDatas[curskillid].MoShiID2].name;
				BuffDescribe.text=player.mojingdatas[SkillDatas[curskillid].MoShiID2].describe;
				Buff2Selected.SetActive(true);
				break;
			case 2:
				Buff3Partent.CrossFadeAlpha(1,0,true);
				Buff3.CrossFadeAlpha(1,0,true);
				BuffName.text=player.mojingdatas[SkillDatas[curskillid].MoShiID3].name;
				BuffDescribe.text=player.mojingdatas[SkillDatas[curskillid].MoShiID3].describe;
				Buff3Selected.SetActive(true);
				break;
			case 3:
				Buff4Partent.CrossFadeAlpha(1,0,true);
				Buff4.CrossFadeAlpha(1,0,true);
				BuffName.text=player.mojingdatas[SkillDatas[curskillid].MoShiID4].name;
				BuffDescribe.text=player.mojingdatas[SkillDatas[curskillid].MoShiID4].describe;
				Buff4Selected.SetActive(true);
				break;
			case 4:
				Buff5Partent.CrossFadeAlpha(1,0,true);
				Buff5.CrossFadeAlpha(1,0,true);
				BuffName.text=player.mojingdatas[SkillDatas[curskillid].MoShiID5].name;
				BuffDescribe.text=player.mojingdatas[SkillDatas[curskillid].MoShiID5].describe;
				Buff5Selected.SetActive(true);
				break;
			default:
				break;
		}
		
		// This cached copy lets the Buff click handlers ignore a click on the slot that is already
		// chosen.
		CurBuffIndex=player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)];
		
		Buff1.overrideSprite=Resources.Load("Image/"+player.mojingdatas[SkillDatas[curskillid].MoShiID1].iconame,typeof(Sprite))as Sprite;
		// Icons are loaded from Resources under Image/ by iconame; a missing sprite gives null
		// from the as cast.
		Buff1.color=Colors[player.mojingdatas[SkillDatas[curskillid].MoShiID1].colortype];
		
		Buff2.overrideSprite=Resources.Load("Image/"+player.mojingdatas[SkillDatas[curskillid].MoShiID2].iconame,typeof(Sprite))as Sprite;
		Buff2.color=Colors[player.mojingdatas[SkillDatas[curskillid].MoShiID2].colortype];
		
		Buff3.overrideSprite=Resources.Load("Image/"+player.mojingdatas[SkillDatas[curskillid].MoShiID3].iconame,typeof(Sprite))as Sprite;
		Buff3.color=Colors[player.mojingdatas[SkillDatas[curskillid].MoShiID3].colortype];
		
		Buff4.overrideSprite=Resources.Load("Image/"+player.mojingdatas[SkillDatas[curskillid].MoShiID4].iconame,typeof(Sprite))as Sprite;
		Buff4.color=Colors[player.mojingdatas[SkillDatas[curskillid].MoShiID4].colortype];
		
		Buff5.overrideSprite=Resources.Load("Image/"+player.mojingdatas[SkillDatas[curskillid].MoShiID5].iconame,typeof(Sprite))as Sprite;
		Buff5.color=Colors[player.mojingdatas[SkillDatas[curskillid].MoShiID5].colortype];
	}
	
	
	/// <summary>
	/// 显示魔晶面板，并更新状态
	/// </summary>
	/// <param name="curskillid">Curskillid.</param>
	public void Show(string curskillid)
	{
		//关闭操作
		if(this.curskillid==curskillid)
		{
			// Calling Show again with the open skill acts as a close. curskillid becomes "1" so
			// the next call does not match and reopens.
			this.gameObject.SetActive(false);
			this.curskillid="1";
			return ;
		}
		//没有解锁不弹出
		Player player=Player.GetInstance();
		// The panel stays closed when the current role's Role_suo flag is false, and curskillid is
		// left unchanged.
		if(!player.Roledata[player.GengHuanID-1001].Role_suo)
		{
			return ;
		}
		
		
		//记录数据
		if(!ISInit)
		{
			// Lookups and child references are built only on the first successful Show.
			Initobject();
		}
		
		
		// Stored before Init because Init and BuffInit read curskillid to choose the marked skill
		// and its bonus slots.
		this.curskillid=curskillid;
		//刷新魔晶数据
		Init();
		this.gameObject.SetActive(true);
		target.localPosition=from;
		// The position is reset to from before the slide, so a reopen always starts from the same
		// place, even if an earlier close slide was cut short.
		target.DOLocalMove(to,0.2f,true);
		
		// Searched after the panel is active; GetComponentInChildren skips inactive objects by
		// default.
		wlwskillbuffnameinit=this.transform.parent.GetComponentInChildren<WlWSkillBuffNameInit>();
	}


	/// <summary>
	/// 关闭魔晶的点击
	/// </summary>
	public void HideMoJingPanel()
	{
		this.gameObject.SetActive(false);
		// Unlike Close, this hides at once with no slide and does not refresh
		// wlwskillbuffnameinit.
		curskillid="0";
	}
	
	#region 魔晶点击按钮
	public void Skill1Click()
	{
		Player player=Player.GetInstance();
		string skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_1.ToString();
		//方便连续操作，进行了点击判断
		if(skillId!=curskillid)
		{
			// Clicking the skill that is already shown does nothing, so repeated clicks do not
			// reload its sprites.
			curskillid=skillId;
			//刷新魔晶数据
			Init();
		}
		
	}
	
	
	public void Skill2Click()
	{
		Player player=Player.GetInstance();
		string skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_2.ToString();
		//方便连续操作，进行了点击判断
		if(skillId!=curskillid)
		{
			curskillid=skillId;
			//刷新魔晶数据
			Init();
		}
	}

	public void Skill3Click()
	{
		Player player=Player.GetInstance();
		string skillId=player.roleinfo[player.GengHuanID-1001].role_skillID_3.ToString();
		//方便连续操作，进行了点击判断
		if(skillId!=curskillid)
		{
			curskillid=skillId;
			//刷新魔晶数据
			Init();
		}
	}
	
	
	public void Buff1Click()
	{
		// Clicking the current slot is ignored; CurBuffIndex is refreshed by BuffInit after each
		// change.
		if(CurBuffIndex!=0)
		{
			Player player=Player.GetInstance();
			int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
			// Locked slots, where role level is below the entry's unlock level, cannot be chosen,
			// and the click does nothing.
			if(playerrolelv>=player.mojingdatas[SkillDatas[curskillid].MoShiID1].jiesuolv_role)
			{
				// The new index is written before BuffInit so the redraw reads it. Then the player
				// and wlwskillbuffnameinit are told to update from it.
				player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)]=0;
				// The other four Buff handlers follow the same steps with indices 1 to 4 and
				// MoShiID2 to MoShiID5.
				BuffInit();
				player.SkillBuffIDUpdate();
				wlwskillbuffnameinit.Init();
			}
		}
	}
	
	public void Buff2Click()
	{
		if(CurBuffIndex!=1)
		{
			Player player=Player.GetInstance();
			int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
			
			if(playerrolelv>=player.mojingdatas[SkillDatas[curskillid].MoShiID2].jiesuolv_role)
			{
				player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)]=1;
				BuffInit();
				player.SkillBuffIDUpdate();
				wlwskillbuffnameinit.Init();
			}
		}
	}
	
	public void Buff3Click()
	{
		
		if(CurBuffIndex!=2)
		{
			Player player=Player.GetInstance();
			int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
			if(playerrolelv>=player.mojingdatas[SkillDatas[curskillid].MoShiID3].jiesuolv_role)
			{
				player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)]=2;
				BuffInit();
				player.SkillBuffIDUpdate();
				wlwskillbuffnameinit.Init();
			}
			
		}
	}
	
	public void Buff4Click()
	{
		if(CurBuffIndex!=3)
		{
			Player player=Player.GetInstance();
			int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
			if(playerrolelv>=player.mojingdatas[SkillDatas[curskillid].MoShiID4].jiesuolv_role)
			{
				player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)]=3;
				BuffInit();
				player.SkillBuffIDUpdate();
				wlwskillbuffnameinit.Init();
			}
		}
	}
	
	public void Buff5Click()
	{
		if(CurBuffIndex!=4)
		{
			Player player=Player.GetInstance();
			int playerrolelv=player.Roledata[player.GengHuanID-1001].Role_lv;
			if(playerrolelv>=player.mojingdatas[SkillDatas[curskillid].MoShiID5].jiesuolv_role)
			{
				player.SkillIDBuffIDIndexs[System.Int32.Parse(curskillid)]=4;
				BuffInit();
				player.SkillBuffIDUpdate();
				wlwskillbuffnameinit.Init();
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// 关闭窗口
	/// </summary>
	public void Close()
	{
		// Refreshed before the slide so the bonus names outside the panel match the last choice.
		wlwskillbuffnameinit.Init();
		// As in HideMoJingPanel, a later Show with this skill opens the panel rather than closing it.
		curskillid="0";
		target.localPosition=to;
		// The panel is deactivated only when the 0.2 second slide back to from completes, through
		// HidePanel.
		target.DOLocalMove(from,0.2f,true).onComplete=HidePanel;
	}
	
	private void  HidePanel()
	{
		this.gameObject.SetActive(false);
 	}
}
