/*
 * Runs a multi-hit dash skill. OnHuanying checks the cooldown and the other gates, then collects
 * living enemies within 12 units and pads their positions and objects up to a fixed hit count.
 * Moveplayer then tweens the player to each stored position and damages the matching target every
 * 0.2 seconds. The two ArrayLists, movelist of positions and movelist2 of GameObjects, share
 * indexes, and num walks both of them. A separate DateTime loop updates the cooldown display every
 * 0.1 seconds and reopens the skill when the cooldown runs out.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill5_2 : Skill {

	/// <summary>
	/// Cooldown length in seconds; DateTime divides by it for the fill ratio, so it must be
	/// positive.
	/// </summary>
	public float time;
	public Image mimage;
	public Text mtext;
	public GameObject _mtext;
	private float Timenum;
	/// <summary>
	/// True while no cooldown is running; OnHuanying refuses to cast while it is false, and only
	/// DateTime sets it back.
	/// </summary>
	private bool isstarttime=true;
	private int skillMoveNumber;
	/// <summary>
	/// Positions captured when the cast starts; entry i belongs to the target in movelist2 at index
	/// i.
	/// </summary>
	private ArrayList movelist=new ArrayList();
	private ArrayList movelist2=new ArrayList();
	private int num;
	/// <summary>
	/// Hits per cast; Initlist raises it to 7 when the soldier's attack-count flag is set.
	/// </summary>
	private int SkillNumberMax=5;
	public GameObject _object;
	private Vector3 moveobejct;
	
	private void Awake()
	{
		Player player=Player.GetInstance();
		// A value of 1 to 4 selects the MoShiID2 to MoShiID5 entry of this skill; any other
		// positive value leaves SkillBuffid and mojingidtemp unchanged.
		if(player.SkillIDBuffIDIndexs[player.roleinfo[4].role_skillID_2]>0)
		{
			SkillidIndextemp=GetSkillIDIndex(player.roleinfo[4].role_skillID_2);
			
			if(SkillidIndextemp==-1)
			{
				return;
			}
			switch(player.SkillIDBuffIDIndexs[player.roleinfo[4].role_skillID_2])
			{
			case 1:
				SkillBuffid=player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID2].buffid;
				mojingidtemp=player.skilldate[SkillidIndextemp].MoShiID2;
				break;
			case 2:
				SkillBuffid=player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID3].buffid;
				mojingidtemp=player.skilldate[SkillidIndextemp].MoShiID3;
				break;
			case 3:
				SkillBuffid=player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID4].buffid;
				mojingidtemp=player.skilldate[SkillidIndextemp].MoShiID4;
				break;
			case 4:
				SkillBuffid=player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID5].buffid;
				mojingidtemp=player.skilldate[SkillidIndextemp].MoShiID5;
				break;
			}
		}
	}
	
	private int GetSkillIDIndex(int skillid)
	{
		Player player=Player.GetInstance();
		// Linear search over skilldate; -1 means the id is absent, and Awake then stops.
		for(int i=0;i<player.skilldate.Length;i++)
		{
			if(player.skilldate[i].ID==skillid)
			{
				return i;
			}
		}
		return -1;
	}
	
	public void OnHuanying()
	{
		if(!isstarttime)
			return;
		if(!Getrestore())
		{
			return;
		}
		if(!Player.GetInstance().skillRole)
		{
			return;
		}

		if(!InfoDate())
		{
			return;
		}
		RoleScale roleScale=GetPlayerObject().GetComponent<RoleScale>();
		roleScale.SetScale(false);
		StartSkillAnimation("Standby");

		skillMoveNumber=0;
		// Cleared here and set again only when Moveplayer finishes, so a second cast cannot start
		// mid-combo.
		Player.GetInstance().skillRole=false;
		CloseTx();

		SkillBuffDeal();

		// With the use-count flag, only every second cast starts a cooldown, and that cooldown is
		// 1.5 times as long; the other casts leave isstarttime true.
		if(soldier.ISSkillUseCountAdd)
		{
			SkillUsecount++;
			if(SkillUsecount>=2)
			{
				_mtext.SetActive(true);
				Timenum=time*1.5f;
				isstarttime=false;
				mtext.text=time.ToString();
				mimage.fillAmount=1;
				SkillUsecount=0;
			}
		}
		else
		{
			_mtext.SetActive(true);
			Timenum=time;
			isstarttime=false;
			mtext.text=time.ToString();
			mimage.fillAmount=1;
		}

		StopAiBehavior();
		num=0;
		Initlist();
		Moveplayer();
		// Also runs on casts that start no cooldown; with Timenum at 0 it only resets and hides
		// the display.
		Invoke("DateTime",0.1f);
	}

	/// <summary>
	/// 初始化坐标.
	/// </summary>
	void Initlist()
	{
		// Pads both lists by repeating early entries until they hold SkillNumberMax entries;
		// longer lists are left alone, since Moveplayer reads only the first SkillNumberMax.
		if(!soldier.ISSkillAtkCountAdd)
		{
			if(movelist.Count<5)
			{
				if(movelist.Count==1)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					// A single target is hit repeatedly while the player hops along z around it:
					// z0-3, z0+3, z0-3, then back to z0.
					Vector3 _vector3=(Vector3)movelist[0];
					_vector3.z-=3;
					movelist.Add(_vector3);
					_vector3.z +=6;
					movelist.Add(_vector3);
					_vector3.z -=6;
					movelist.Add(_vector3);
					_vector3.z +=3;
					movelist.Add(_vector3);
				}
				else if(movelist.Count==2)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
					movelist.Add((Vector3)movelist[0]);
				}
				else if(movelist.Count ==3)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
				}
				else if(movelist.Count==4)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist.Add((Vector3)movelist[0]);
				}
			}
		}
		else
		{
			SkillNumberMax=7;
			if(movelist.Count<7)
			{
				if(movelist.Count==1)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					
					// Same hop pattern extended to seven hits: z0, z0-3, z0+3, z0-3, z0, z0-3, z0.
					Vector3 _vector3=(Vector3)movelist[0];
					_vector3.z-=3;
					movelist.Add(_vector3);
					_vector3.z +=6;
					movelist.Add(_vector3);
					_vector3.z -=6;
					movelist.Add(_vector3);
					_vector3.z +=3;
					movelist.Add(_vector3);
					_vector3.z -=3;
					movelist.Add(_vector3);
					_vector3.z +=3;
					movelist.Add(_vector3);
				}
				else if(movelist.Count==2)
				{
					// Two targets alternate A, B, A, B, A, B, A.
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
					movelist.Add((Vector3)movelist[0]);
				}
				else if(movelist.Count ==3)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
				}
				else if(movelist.Count==4)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					movelist2.Add(movelist2[0]as GameObject);
					
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
					movelist.Add((Vector3)movelist[0]);
				}
				else if(movelist.Count ==5)
				{
					movelist2.Add(movelist2[0]as GameObject);
					movelist2.Add(movelist2[1]as GameObject);
					
					movelist.Add((Vector3)movelist[0]);
					movelist.Add((Vector3)movelist[1]);
				}
				else if(movelist.Count==6)
				{
					movelist2.Add(movelist2[0]as GameObject);
					
					movelist.Add((Vector3)movelist[0]);
				}
			}
		}
	}
	
	void ListADD(Vector3 _object)
	{
		movelist.Add(_object);
	}
	
	void Listadd2(GameObject _object)
	{
		movelist2.Add(_object);
	}
	
	/// <summary>
	/// 获取最近敌人数据.
	/// </summary>
	/// <returns><c>true</c>, if date was infoed, <c>false</c> otherwise.</returns>
	private bool InfoDate()
	{
		ArrayList  arrItem=GetMostList();
		
		if(arrItem==null)
			return false;

		// Both lists are rebuilt on every cast, so stale targets from the previous cast are
		// dropped.
		movelist.RemoveRange(0,movelist.Count);
		movelist2.RemoveRange(0,movelist2.Count);

		bool ishave=false;
		
		for(int i=0;i<arrItem.Count;i++)
		{
			GameObject _object1=arrItem[i]as GameObject;
			
			if(_object1!=null)
			{
				BattleEntity entity=_object1.GetComponent<BattleEntity>();
				
				// Only enemies closer than 12 units with life above 0 count; their positions are
				// recorded now, so later hops go to where each enemy stood at cast time.
				if((Vector3.Distance(GetPlayerObject().transform.position,_object1.transform.position)<12)&&entity.life>0)
				{
					ListADD(_object1.transform.position);
					Listadd2(_object1);
					ishave 	= true;
				}
			}
		}
		return ishave;
	}

	void SetPower()
	{
		Player player=Player.GetInstance();
		int roleid=player.player_roleID-1001;
		// Example: atk 100, skill coefficient 2, AtkAddper 0.5 gives power 300, so MinPower
		// becomes 330 and Maxower 270.
		int power=(int)(player.Roledata[roleid].data.role_Atk*player.Roledata[roleid].data.role_SkillXishu_2*(1+soldier.AtkAddper));
		
		MinPower=(int)(power*1.1f);
		Maxower=(int)(power*0.9f);
	}
	
	private void Moveplayer()
	{
		// End of combo: lifts _object, turns effects off, restores AI and scale, and re-enables
		// casting through skillRole.
		if(skillMoveNumber>=SkillNumberMax)
		{
			_object.transform.DOMoveY(10,0.3f);
			texiao.SetSkill2(false);
			RestoreAiBehavior();
			skillMoveNumber=0;

			Player.GetInstance().skillRole=true;
			RoleScale roleScale=GetPlayerObject().GetComponent<RoleScale>();
			roleScale.SetScale(true);
			music.SetMusic5(3);
			return ;
		}

		// num and skillMoveNumber start at 0 and advance together, so every hit reads the next
		// padded entry.
		Vector3 _vector3= (Vector3)movelist[num];
		GameObject _object1=movelist2[num]as GameObject;
		num++;
		music.SetMusic5(3);
		skillMoveNumber++;

		SetPower();
		GetPlayerObject().transform.DOMove(_vector3,0.1f);
		// Passes the buff id only when ISDebuff is set, otherwise -1.
		harm.SkillAlone(_object1,MinPower,Maxower,DoubleHurtper,EnemyKillPer,ISDebuff?SkillBuffid:-1);
		texiao.SetSkill2(true);
		// Spacing of 0.2 seconds means a 5-hit combo ends about 1 second after the cast.
		Invoke("Moveplayer",0.2f);
	}

	void TingDun()
	{
	}

	void DateTime()
	{
		// Example: with time 3, about 30 ticks count down from 3.0; once 0.1 or less remains, the
		// skill reopens.
		if(Timenum>0.1f)
		{
			mtext.text=Timenum.ToString("F1");
			Timenum-=0.1f;
			mimage.fillAmount=Timenum/time;
			Invoke("DateTime",0.1f);
		}
		else
		{
			mtext.text="0.0";
			isstarttime=true;
			Timenum=0;
			mimage.fillAmount=0;
			_mtext.SetActive(false);
		}
	}
}
