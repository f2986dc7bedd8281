/*
 * Drives the main menu. OnCreate finds and caches the buttons, three guide objects and the level,
 * gold, diamond and experience widgets, and binds every button to the single ButtonClick
 * dispatcher. Each OnShow updates daily check-in state, refreshes the role models after a short
 * delay and shows or hides the complaint and activity buttons from SystemCaller flags. The arrow
 * buttons cycle Player.NewQieHuanID through role IDs 1001 to 1005 and copy it to player_roleID.
 * CheckRoleLockState then swaps the start button for the unlock button when that role is locked,
 * and the unlock purchase callback runs that check again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class PDMainPanel : CarUIBase
{

	private CarUIButton	mBtnStart;
	private CarUIButton mBtnShop;
	private CarUIButton mBtnPackage;
	private CarUIButton mBtnRole;
	private CarUIButton mBtnAchievement;
	private CarUIButton mBtnRight;
	private CarUIButton mBtnLeft;
	private CarUIButton mBtnCheck;
	private CarUIButton mBtnSet;
	private CarUIButton mBtnComplaint;
	private CarUIButton mBtnActivity;

	/// <summary>
	/// Filled from InitMain.Instance.jiaose on the first show only; a non-zero Count is what later
	/// shows treat as already loaded.
	/// </summary>
	private List <GameObject> mRoles=new List<GameObject> ();

	/// <summary>
	/// These guide objects are found by child name but get no click handler; other code reaches
	/// them through the read-only properties below.
	/// </summary>
	private GameObject mBtnXinshou;
	private GameObject mBtnXinshou2;
	private GameObject mBtnXinshou3;
	public GameObject pXinshou{get{ return mBtnXinshou;}}
	public GameObject pXinshou2{get{ return mBtnXinshou2;}}
	public GameObject pXinshou3{get{ return mBtnXinshou3;}}

	private CarUIButton mBtnJieSuo;
	/// <summary>
	/// Valid only after OnCreate has assigned mBtnJieSuo.
	/// </summary>
	public GameObject pJieSuo{get{ return mBtnJieSuo.gameObject;}}

	//玩家等级
	private Text mPlayerLv;
	public Text pPlayer{get{ return mPlayerLv;}}
	//玩家金币
	private Text mGold;
	public Text pGold{get{ return mGold;}}
	//玩家钻石
	private Text mZuan;
	public Text pZuan{get{ return mZuan;}}
	//玩家经验
	private Text mExp;
	public Text pExp{get{ return mExp;}}
	//玩家经验条
	private Image mExpImg;
	public Image pExpImg{get{ return mExpImg;}}
	//添加角色的购买标识
	private int mGiftindex;

	/// <summary>
	/// Each lookup is guarded by a null check, so a repeated OnCreate neither searches again nor
	/// binds ButtonClick a second time.
	/// </summary>
	protected override void OnCreate ()
	{
	
		if (mBtnStart == null) {
			mBtnStart = GetElement<CarUIButton> ("Button");
			mBtnStart.onBindEventClick (ButtonClick);
		}
		
		if (mBtnShop == null) {
			mBtnShop = GetElement<CarUIButton> ("Button_ShangCheng");
			mBtnShop.onBindEventClick(ButtonClick);
		}
		
		if (mBtnPackage == null) {
			mBtnPackage = GetElement<CarUIButton> ("Button_BeiBao");
			mBtnPackage.onBindEventClick (ButtonClick);
		}
		
		if (mBtnAchievement == null) {
			mBtnAchievement = GetElement<CarUIButton> ("Button_Chengjiu");
			mBtnAchievement.onBindEventClick (ButtonClick);
		}

		if (mBtnRole == null) {
			mBtnRole = GetElement<CarUIButton> ("Button_Player");
			mBtnRole.onBindEventClick (ButtonClick);
		}

		if (mBtnRight == null) {
			mBtnRight=GetElement<CarUIButton >("ButtonYou");
			mBtnRight.onBindEventClick(ButtonClick);	
		}
		
		if (mBtnLeft == null) {
			// The left arrow binds the child Image under ButtonZhuo, so ButtonClick compares
			// against that image's object, not ButtonZhuo itself.
			mBtnLeft=GetElement<CarUIButton>("ButtonZhuo/Image");
			mBtnLeft.onBindEventClick(ButtonClick);
		}

		if (mBtnCheck == null) {
			mBtnCheck=GetElement<CarUIButton >("Btn_Checkday");
			mBtnCheck.onBindEventClick(ButtonClick);
		}

		if(mBtnXinshou==null){
			mBtnXinshou = this.transform.FindChild ("Xinshou").gameObject;
		}
		if(mBtnXinshou2==null){
			mBtnXinshou2 = this.transform.FindChild ("Xinshou2").gameObject;
		}
		if(mBtnXinshou3==null){
			mBtnXinshou3 = this.transform.FindChild ("Xinshou3").gameObject;
		}

		if (mBtnJieSuo == null) {
			mBtnJieSuo = GetElement<CarUIButton> ("JieSuoButton");
			mBtnJieSuo.onBindEventClick (ButtonClick);
		}

		if (mBtnSet == null) {
			mBtnSet = GetElement<CarUIButton> ("Button_SheZhi");
			mBtnSet.onBindEventClick(ButtonClick);
		}

		if (mBtnComplaint == null) {
			mBtnComplaint = GetElement<CarUIButton> ("TousuButton");
			mBtnComplaint.onBindEventClick(ButtonClick);
		}

		if (mBtnActivity == null) {
			mBtnActivity = GetElement<CarUIButton> ("Btn_Activity");
			mBtnActivity.onBindEventClick(ButtonClick);
		}

		Component ();
	}

	/// <summary>
	/// Caches the stat labels and the experience bar; this class never writes them, and other code
	/// updates them through pPlayer, pGold, pZuan, pExp and pExpImg.
	/// </summary>
	private void Component(){
		if(mPlayerLv==null){
			mPlayerLv=transform.FindChild("LV/LV_Number").GetComponent<Text>();
		}
		if(mGold==null){
			mGold=transform.FindChild("Gold/Gold_Number").GetComponent<Text>();
		}
		if(mZuan==null){
			mZuan=transform.FindChild("Zuan/Zuan_Number").GetComponent<Text>();
		}
		if(mExp==null){
			mExp=transform.FindChild("JingYan/Text").GetComponent<Text>();
		}
		if(mExpImg==null){
			mExpImg=transform.FindChild("JingYan/Exp_tiao").GetComponent<Image>();
		}
	}

	protected override void OnShow()
	{
		base.OnShow();

		DisplayCheckDay();
		// Runs as a coroutine, so the role refresh happens after the rest of OnShow has finished.
		StartCoroutine(GetRoles());
	    
		// A return of 0 hides the button and any other value shows it; the activity flag below
		// follows the same rule.
		if(SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl()==0){
			mBtnComplaint.Hide();
		}else{
			mBtnComplaint.Show();
		}

		if(SingletonNoMono<SystemCaller>.Instance.GameAct_Function()==0){
			mBtnActivity.Hide();	
		}else{
			mBtnActivity.Show();
		}

		// Clears the flag that the start button sets to true just before it loads the level scene.
		Player.GetInstance().isBattle = false;
	}
	private IEnumerator Test(){

		yield return new WaitForSeconds (5.0f);
		Debug.Log ("Test ");
	}

	/// <summary>
	/// Unlocks at most one check-in slot per call, then opens the check-in panel if any unlocked
	/// slot has not been collected yet.
	/// </summary>
	private void DisplayCheckDay(){
		
		Player mPlayer = Player.GetInstance();
		// A zero in any network date field skips the unlock step. If the network date is two days
		// after the last check-in, Days is 2, and the loop still unlocks only the first locked
		// slot before breaking.
		if (mPlayer.CurDay_Net !=0 && mPlayer.CurMouth_Net != 0 && mPlayer.CurYear_Net != 0) {
			TimeSpan mTimeSpan = new DateTime (mPlayer.CurYear_Net, mPlayer.CurMouth_Net, mPlayer.CurDay_Net) - new DateTime (mPlayer.LastYear_Checkday, mPlayer.LastMouth_Checkday, mPlayer.LastDay_Checkday);
			if (mTimeSpan.Days >= 1) {
				for (int i = 0; i < mPlayer.CheckDayCanGet.Length; i++) {
					if (!mPlayer.CheckDayCanGet [i]) {
						mPlayer.CheckDayCanGet [i] = true;
						mPlayer.CheckDayTimeUpdate ();
						break;
					}
				}
			}
		}

		// The break runs even when Xinshou2 is false, so the first pending slot decides and the
		// panel opens at most once.
		for (int i = 0; i < mPlayer.CheckDayCanGet.Length; i++) {
			if (mPlayer.CheckDayCanGet [i] && !mPlayer.CheckDayGeted [i]) {
				if (mPlayer.Xinshou2) {
					PDCheckDayPanel panel = UIManager.Instance.CreateUIManagerPanel<PDCheckDayPanel> ("PDCheckDayPanel");
					if (panel != null) {
						panel.Show ();
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Waits Time.deltaTime seconds, roughly one frame, before reading InitMain. On later shows it
	/// calls SetJiaoSe instead of copying the roles again.
	/// </summary>
	private IEnumerator GetRoles(){
		yield return new WaitForSeconds (Time.deltaTime);
		if (mRoles.Count < 1) {
			for (int i = 0; i < InitMain.Instance.jiaose.Length; i++) {
				mRoles.Add (InitMain.Instance.jiaose [i]);
			}
		} else {
			InitMain.Instance.SetJiaoSe ();
		}
	}

	protected override void OnHide()
	{
		base.OnHide();
	}
	

	
	private void ButtonClick( GameObject go)
	{
		// Hides this panel and reports a select-level event before it loads the GuanKa scene.
		if (go == mBtnStart.gameObject) {
			Player.GetInstance().isBattle=true;

			Hide();
			SingletonNoMono<SystemCaller>.Instance.OnEvent ("useract", "selectlevel", "1");
			UnityEngine.SceneManagement.SceneManager.LoadScene ("GuanKa");

		} else if (go == mBtnShop.gameObject) {
			PDShopPanel panel=UIManager.Instance.CreateUIManagerPanel<PDShopPanel>("PDShopPanel");
			if(panel!=null){
				panel.Show();
			}
		} else if (go == mBtnPackage.gameObject) {
			PDPackagePanel panel=UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnAchievement.gameObject){
			PDAchievePanel panel=UIManager.Instance.CreateUIManagerPanel<PDAchievePanel>("PDAchievePanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnRole.gameObject){

			// When DropB_Function returns 1, gift 8 is triggered first, and the role panel still
			// opens afterwards.
			if (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1) {
				UIManager.Instance.GiftClickSingle (8, null);
			}

			PDRolePanel panel=UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnRight.gameObject){
			SetRight();
		}else if(go==mBtnLeft.gameObject){
			SetLeft();
		}else if(go==mBtnCheck.gameObject){
			PDCheckDayPanel panel=UIManager.Instance.CreateUIManagerPanel<PDCheckDayPanel>("PDCheckDayPanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnJieSuo.gameObject){
			Player mPlayer = Player.GetInstance ();
			// Maps the browsed role to a gift index: 1002 gives 2, 1003 gives 4, 1004 gives 3 and
			// 1005 gives 5. Any other ID, including 1001, leaves 0.
			mGiftindex = 0;

			switch (mPlayer.NewQieHuanID) {
			case 1002:
				mGiftindex = 2;
				break;
			case 1003:
				mGiftindex = 4;
				break;
			case 1004:
				mGiftindex = 3;
				break;
			case 1005:
				mGiftindex = 5;
				break;
			}

			// A result of 1 buys directly. Otherwise a confirm-or-cancel tip asks first, and its
			// confirm callback ConfirmBuyRole makes the same purchase.
			if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1) {
				
				UIManager.Instance.GiftClickSingle (mGiftindex, (bool flag) => {
					CheckRoleLockState ();
				});
			} else {
				UIManager.Instance.ShowTip (ConfirmBuyRole, null, TipType.ConfirmCancle, "是否购买该角色");
			}
		}else if(go==mBtnSet.gameObject){
			PDSetPanel panel=UIManager.Instance.CreateUIManagerPanel<PDSetPanel>("PDSetPanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnComplaint.gameObject){
			PDComplaintPanel panel=UIManager.Instance.CreateUIManagerPanel<PDComplaintPanel>("PDComplaintPanel");
			if(panel!=null){
				panel.Show();
			}
		}else if(go==mBtnActivity.gameObject){
			// Flag 1 starts the activity; any other value only shows a not-yet-available tip.
			if((SingletonNoMono<SystemCaller>.Instance.GameAct_Function()==1)){
				SingletonNoMono<SystemCaller>.Instance.GameActStart_Function();
			}else{
				UIManager.Instance.ShowTip(null,null,TipType.Confirm,"暂时未能开启");
			}
		}
	}

	/// <summary>
	/// Does nothing while Xinshou2 is false. Otherwise it steps forward and wraps, for example 1004
	/// to 1005 and then 1005 back to 1001.
	/// </summary>
	private void SetRight()
	{
		Player mPlayer=Player.GetInstance();
		if (!mPlayer.Xinshou2) {
			return;
		}
		if(mPlayer.NewQieHuanID==1005){
			mPlayer.NewQieHuanID=1001;
		}else{
			mPlayer.NewQieHuanID++;
		}
		SetRoleMove ();
	}
	/// <summary>
	/// The mirror of SetRight: 1002 becomes 1001, and 1001 wraps to 1005.
	/// </summary>
	private void SetLeft()
	{
		Player mPlayer=Player.GetInstance();
		if (!mPlayer.Xinshou2) {
			return;
		}
		if(mPlayer.NewQieHuanID==1001){
			mPlayer.NewQieHuanID=1005;
		}else{
			mPlayer.NewQieHuanID--;
		}
		SetRoleMove ();
	}


	/// <summary>
	/// Makes the browsed role the active one, refreshes the displayed model, then updates which of
	/// the start and unlock buttons is visible.
	/// </summary>
	private void SetRoleMove(){
		Player mPlayer = Player.GetInstance ();
		mPlayer.player_roleID = mPlayer.NewQieHuanID;
		InitMain.Instance.SetJiaoSe ();
		CheckRoleLockState ();
	}


	/// <summary>
	///  Role_suo  true 已解锁 false 未解锁。
	/// </summary>
	private void CheckRoleLockState()
	{
		// player_roleID minus 1001 gives the Roledata index, so role 1003 reads Roledata[2]; IDs
		// outside 1001 to 1005 would index out of the range the arrows keep.
		Player mPlayer=Player.GetInstance();
		if (!Player.GetInstance ().Roledata [mPlayer.player_roleID - 1001].Role_suo) {
			mBtnJieSuo.Show ();
			mBtnStart.Hide ();
		} else {
			mBtnJieSuo.Hide ();
			mBtnStart.Show ();
		}
	}

	/// <summary>
	/// Resets the browsing ID to the active role, so the next arrow press starts from the role
	/// actually in use.
	/// </summary>
	public void QieHuanIDUpdate(){
		Player mPlayer = Player.GetInstance ();
		mPlayer.NewQieHuanID = mPlayer.player_roleID;
	}

	/// <summary>
	/// Confirm callback for the purchase tip; it reuses the mGiftindex stored by the unlock click
	/// and re-checks the lock state when the purchase reports back.
	/// </summary>
	private void ConfirmBuyRole(GameObject go){
		
		UIManager.Instance.GiftClickSingle (mGiftindex, (bool flag) => {
			CheckRoleLockState ();
		});
	}

		
}
