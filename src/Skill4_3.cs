/*
 * Drives one skill from trigger to recovery. StartSkill checks three gates, starts a cooldown
 * countdown and freezes AI, then uses name-based Invoke calls to schedule damage ticks, recovery,
 * the countdown and an effect shutdown. MoveTexiao runs a slow-motion tween of the effect object;
 * when it completes, the callback shakes the camera, restores monster health UI and pushes nearby
 * monsters back. The isstarttime flag is shared by StartSkill and DateTime and blocks reuse until
 * the countdown ends. Awake fills SkillBuffid, which each damage tick passes on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Skill4_3 : Skill {
	/// <summary>
	/// Base cooldown in seconds, and the divisor of the fill ratio in DateTime.
	/// </summary>
	public float time;
	public Image mimage;
	public Text mtext;
	public GameObject _mtext;

	/// <summary>
	/// Count of damage ticks done in the current cast; Sethure resets it after the last one.
	/// </summary>
	private int number;
	
	/// <summary>
	/// Seconds left on the cooldown, lowered by 0.1 at each DateTime tick.
	/// </summary>
	private float Timenum;

	public ShakeCamera shake;

	/// <summary>
	/// False while a cooldown runs; StartSkill returns early until DateTime sets it back.
	/// </summary>
	private bool isstarttime=true;

	void Awake(){
		Player player=Player.GetInstance();
		// The index value 1 to 4 picks which of MoShiID2 to MoShiID5 supplies the buff; zero or
		// any other value leaves SkillBuffid and mojingidtemp untouched.
		if (player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_3]>0) {
			SkillidIndextemp=GetSkillIDIndex(player.roleinfo[3].role_skillID_3);
			if (SkillidIndextemp==-1) return;
			switch(player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_3]){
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

	/// <summary>
	/// Linear search of skilldate for the entry whose ID matches; returns -1 when none does, which
	/// makes Awake stop.
	/// </summary>
	private int GetSkillIDIndex(int skillid){
		Player player=Player.GetInstance();
		for (int i=0;i<player.skilldate.Length;i++) {
			if (player.skilldate[i].ID==skillid) {
				return i;
			}
		}
		return -1;
	}

	public void StartSkill(){

		if (!isstarttime) {
			return;
		}

		if (!Getrestore()) {
			
			return;
		}

		if (!Player.GetInstance().skillRole) {

			return;
		}

		music.SetMusic4(4);

		_isRestore = false;

		SkillBuffDeal();
		
		// With ISSkillUseCountAdd set, only every second use starts a cooldown, and it is 1.5
		// times as long; the use in between leaves Timenum at zero, so the first DateTime tick
		// goes straight to its reset branch.
		if (soldier.ISSkillUseCountAdd) {

			SkillUsecount++;

			if (SkillUsecount>=2) {

				_mtext.SetActive(true);
				
				Timenum = time*1.5f;
				
				isstarttime = false;
				
				mtext.text = Timenum.ToString();
				
				mimage.fillAmount = 1;

				SkillUsecount=0;
			}

		}
		else{

			_mtext.SetActive(true);
			
			Timenum = time;
			
			isstarttime = false;
			
			mtext.text = time.ToString();
			
			mimage.fillAmount = 1;
		}
			
		Player.GetInstance().skillRole = false;
		
		StartSkillAnimation(name);
		
		StopAiBehavior ();

		// Damage starts after huerTime, recovery after SkillTime, the countdown after 0.1 s and
		// the effect shutdown after 1.45 s.
		Invoke("Sethure",huerTime);
		
		Invoke("Restore",SkillTime);

		Invoke("DateTime",0.1f);

		Invoke("CloseTX",1.45f);

		MoveTexiao ();

		// Shrinks the health UI of monsters within 5 units; MoveTexiao scales it back when the
		// first tween ends.
		SetMonsterHpScale (false);

	}

	/// <summary>
	/// The first entry of BattleManager's player list is the centre; an empty AOI list triggers one
	/// rescan before the 5-unit distance test.
	/// </summary>
	private void SetMonsterHpScale(bool or){
		ArrayList players = BattleManager.GetInstance ().getPlayer ();
		GameObject player = players [0] as GameObject;
		
		BattleEntityAOI aoi = player.GetComponent<BattleEntityAOI> ();
		ArrayList arrs = aoi.GetAOIList ();
		
		if (arrs.Count==0) {
			aoi.Scanning();
			arrs= aoi.GetAOIList();
		}
		
		for (int i=0;i<arrs.Count;i++) {
			GameObject Monster=arrs[i] as GameObject;

			if(Monster==null){
				continue;
			}
			
			if (Vector3.Distance(player.transform.position,Monster.transform.position)<5) {
				Monster.GetComponent<MostDead>().SetUIScale(or);
			}
		}
	}

	private void MoveTexiao(){
		Skill_Canera skillcanera=GetPlayerObject().GetComponent<Skill_Canera>();
		skillcanera.CloseCamera (true);
		skillcanera.CloseUI(false);
		skillcanera.SetSkill4_3_2(true);
		// Half game speed lasts only until the 0.5 s move to GetRole2 completes, where the
		// callback restores it.
		Time.timeScale=0.5f;
		Tweener tweener = texiao.GetSkill3().transform.DOMove(GetPlayerObject().GetComponent<SkillPosition>().GetRole2().transform.position,0.5f);
		tweener.onComplete=()=>{
			Time.timeScale=1f;
			skillcanera.SetSkill4_3_1(true);
			skillcanera.SetSkill4_3_2(false);
			DouDong();
			skillcanera.CloseCamera (false);
			skillcanera.CloseUI(true);
			SetMonsterHpScale(true);
			SetGuaiHouTui();
			Vector3 v = GetPlayerObject().GetComponent<SkillPosition>().Getfeidao().transform.position;
			// The second leg flies the effect to the feidao point over 1 s, then a near-instant
			// move returns it to GetRole.
			Tweener tweener2 = texiao.GetSkill3().transform.DOMove(v,1f);
			tweener2.onComplete=()=>{
				texiao.GetSkill3().transform.DOMove(GetPlayerObject().GetComponent<SkillPosition>().GetRole().transform.position,0.01f);
			};
		};
	}

	private void DouDong(){
		shake.shakeLevel=20;
		shake.setShakeTime=1;
		shake.shake ();
		// Sets level 15 and 0.2 s just after shake() is called with level 20 and 1 s.
		ReDouDong ();
	}

	private void ReDouDong(){
		shake.shakeLevel=15;
		shake.setShakeTime=0.2f;
	}

	/// <summary>
	/// Turns off the Skill4_3_1 effect that the tween callback turned on; invoked 1.45 s after the
	/// cast.
	/// </summary>
	private void CloseTX(){
		Skill_Canera skillcanera=GetPlayerObject().GetComponent<Skill_Canera>();
		skillcanera.SetSkill4_3_1(false);
	}

	private void SetGuaiHouTui(){
		ArrayList players = BattleManager.GetInstance ().getPlayer ();
		GameObject player = players [0] as GameObject;
		
		BattleEntityAOI aoi = player.GetComponent<BattleEntityAOI> ();
		ArrayList arrs = aoi.GetAOIList ();
		
		if (arrs.Count==0) {
			aoi.Scanning();
			arrs= aoi.GetAOIList();
		}
		
		for (int i=0;i<arrs.Count;i++) {
			GameObject Monster=arrs[i] as GameObject;

			if(Monster==null){
				continue;
			}
			
			if (Vector3.Distance(player.transform.position,Monster.transform.position)<5) {
				OnTestPosition onTest=Monster.GetComponent<OnTestPosition>();
				// Each monster within 5 units slides to the point given by its own OnTestPosition
				// in 0.2 s.
				Tweener tweener=Monster.transform.DOMove(onTest.Gettest().transform.position,0.2f);
				tweener.SetEase(Ease.OutSine);
			}
		}
	}
	
	/// <summary>
	/// Undoes the locks set by StartSkill: AI resumes, skillRole is freed and _isRestore reports
	/// the skill ready.
	/// </summary>
	private void Restore(){
		RestoreAiBehavior ();
		
		Player.GetInstance ().skillRole = true;

		_isRestore = true;
	}
	
	private void SetPower(){
		Player player=Player.GetInstance ();
		int roleIndex=player.player_roleID-1001;
		// Multiplies role_Atk by role_SkillXishu_3 and by (1 + AtkAddper), then truncates: Atk
		// 100, factor 2 and AtkAddper 0.5 give 300, so MinPower is 270 and Maxower is 330.
		// roleIndex maps role ID 1001 to entry 0.
		int temp=(int)(player.Roledata [roleIndex].data.role_Atk * player.Roledata [roleIndex].data.role_SkillXishu_3*(1+soldier.AtkAddper));
		
		MinPower=(int)(temp*0.9f);
		Maxower=(int)(temp*1.1f);
	}
	
	private void  Sethure(){
		
		// Each call deals one hit around test.Gettest() and reschedules itself every huerTime
		// until hureNum hits are done; with hureNum 3, calls 1, 2 and 3 each hit, then the count
		// resets.
		number++;
		
		if (number>=hureNum) {
			SetPower();
			harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff?SkillBuffid:-1);
			number = 0;
		}else{
			SetPower();
			harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff?SkillBuffid:-1);
			Invoke("Sethure",huerTime);
		}
		
	}

	void DateTime(){
		// Every 0.1 s this shows the remaining time to one decimal, subtracts 0.1 and sets fill to
		// Timenum/time; with time 5 it shows 5.0, then the fill is 0.98. Once 0.1 or less remains,
		// the UI is zeroed and hidden and isstarttime reopens the skill.
		if (Timenum>0.1f) {
			mtext.text=Timenum.ToString("F1");
			Timenum -= 0.1f;
			mimage.fillAmount = Timenum/time;
			Invoke("DateTime",0.1f);
		}else{
			mtext.text="0.0";
			isstarttime=true;
			Timenum=0;
			mimage.fillAmount = 0;
			_mtext.SetActive(false);
		}
	}
}
