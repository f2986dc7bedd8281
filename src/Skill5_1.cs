/*
 * Runs a skill that, when none of three gates blocks it, starts a cooldown countdown, shows the
 * SetSkill1 effect, freezes AI and drags monsters within 10 units toward a gather point over 2 s.
 * Damage ticks, recovery and the countdown follow through name-based Invoke calls. isstarttime,
 * cleared here and set again by DateTime, blocks reuse while the countdown runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Skill5_1 : Skill {
	public float time;
	public Image mimage;
	public Text mtext;
	public GameObject _mtext;
	
	private int number;
	private float Timenum;

	private bool isstarttime=true;

	void Awake(){
		Player player=Player.GetInstance();
		// Reads the first skill of role slot 4; values 1 to 4 choose MoShiID2 to MoShiID5 as the
		// buff source, and any other value leaves the buff unset.
		if (player.SkillIDBuffIDIndexs[player.roleinfo[4].role_skillID_1]>0) {
			SkillidIndextemp=GetSkillIDIndex(player.roleinfo[4].role_skillID_1);
			if (SkillidIndextemp==-1) return;
			switch(player.SkillIDBuffIDIndexs[player.roleinfo[4].role_skillID_1]){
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

		music.SetMusic5(2);

		CloseTx ();

		SkillBuffDeal();

		// Under ISSkillUseCountAdd only every second cast starts a 1.5x cooldown; other casts
		// leave Timenum at zero, so DateTime resets at its first tick.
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

		// The effect stays on until Restore runs after SkillTime.
		texiao.SetSkill1 (true);

		Player.GetInstance().skillRole = false;
		
		StartSkillAnimation(name);
		
		StopAiBehavior ();
		
		Invoke("Sethure",huerTime);
		
		Invoke("Restore",SkillTime);

		Invoke("DateTime",0.1f);

		// Uses the inherited AOI list, rescanning once if it is empty; every monster within 10
		// units of the player is tweened to test.Gettest1() over 2 s.
		ArrayList arrs=aoi.GetAOIList();

		if(arrs.Count==0){
			aoi.Scanning();
			arrs=aoi.GetAOIList();
		}

		GameObject player=GetPlayerObject ();

		for (int i=0;i<arrs.Count;i++) {
			GameObject temp=arrs[i] as GameObject;
			if(Vector3.Distance(player.transform.position,temp.transform.position)<10){
				temp.transform.DOMove(test.Gettest1().transform.position,2);
			}
		}

	}
	
	/// <summary>
	/// Turns the effect off, resumes AI and frees skillRole; unlike Skill4_3, this Restore leaves
	/// _isRestore alone.
	/// </summary>
	private void Restore(){
		RestoreAiBehavior ();

		texiao.SetSkill1 (false);
		
		Player.GetInstance ().skillRole = true;
	}
	
	private void SetPower(){
		Player player=Player.GetInstance ();
		int roleIndex=player.player_roleID-1001;
		// Uses the same damage formula as Skill4_3 but with role_SkillXishu_1; the range is 90% to
		// 110% of the truncated product.
		int temp=(int)(player.Roledata [roleIndex].data.role_Atk * player.Roledata [roleIndex].data.role_SkillXishu_1*(1+soldier.AtkAddper));
		
		MinPower=(int)(temp*0.9f);
		Maxower=(int)(temp*1.1f);
	}

	

	private void  Sethure(){
		
		// Deals one hit per call around test.Gettest(), repeated every huerTime until hureNum hits
		// are done, then the counter resets.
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
		// Counts down in 0.1 s steps with the fill ratio Timenum/time, which starts at 1.5 for a
		// 1.5x cooldown. At 0.1 or less it zeroes the UI, hides the text and reopens the skill.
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
