/*
 * Runs the backpack panel. OnCreate binds the close button, builds the item grid once and caches
 * this panel's achievement effect and success objects. In the MainUI scene, OnShow points the
 * shared AchievementStatic effect and success at these objects and hides OnClickButton's
 * achievement item. OnHide restores OnClickButton's first effect and success entries and calls
 * InitMain.InitUI, so each Show expects a matching Hide.
 */
using UnityEngine;
using System.Collections;

public class PDPackagePanel : CarUIBase
{

	private CarUIButton	mBtnClose;
	
	private GridItem mGridItem;
	public GridItem pGridItem{get{ return mGridItem;}}

	//定义成就解锁特效
	private InitMain mInitMain;
	private GameObject mAchievementEffect;
	private GameObject mSuccessObj;
	private OnClickButton mGameObj;

	private ChoiceItem mChoiceItem;
	public ChoiceItem pChoiceItem{ 
		get{ return mChoiceItem;}
		set{ mChoiceItem = value;}
	}

	protected override void OnCreate ()
	{

		mBtnClose = GetElement<CarUIButton>("Bg/Close");
		mBtnClose.onBindEventClick(ButtonClick);

		if(mGridItem==null){
			mGridItem=transform.FindChild("Bg/ScrollRect/Grid").GetComponent<GridItem>();
			mGridItem.CreatObject();
		}

		if(mAchievementEffect==null){
			mAchievementEffect=transform.FindChild("AchievementEffect").gameObject;
		}
		if(mSuccessObj==null){
			mSuccessObj=transform.FindChild("Success").gameObject;
		}

	}

	protected override void OnShow()
	{
		base.OnShow ();


		mGridItem.UpdateShow();
		// Selects the first grid entry, which requires the grid to hold at least one item.
		mGridItem.item [0].OnClick ();

		if(Application.loadedLevelName=="MainUI"){

			AchievementStatic.instance.effect=mAchievementEffect;
			AchievementStatic.instance.effect.SetActive (false);
			// The previous success object is hidden before it is replaced, so it stays off screen
			// while this panel is open.
			AchievementStatic.instance.success.SetActive (false);
			AchievementStatic.instance.success=mSuccessObj;
			AchievementStatic.instance.success.SetActive (false);
		}
				
			
			

		if(mInitMain==null&&Application.loadedLevelName=="MainUI"){
			mInitMain=InitMain.Instance;
		}
		// Cached only in MainUI; in other scenes mGameObj stays null, and both the check below and
		// OnHide skip their work.
		if(mGameObj==null&&Application.loadedLevelName=="MainUI"){
			mGameObj=OnClickButton.Instance;
			mGameObj.achievementItem.SetActive(false);
		}

		if(mGameObj!=null){
			mGameObj.achievementItem.SetActive(false);
		}


	}
	IEnumerator Test(){

		yield return new WaitForSeconds (5.0f);
		Debug.Log ("Hi");
	}

	protected override void OnHide()
	{
		base.OnHide();
		if(mGameObj!=null&&Application.loadedLevelName=="MainUI"){
			mGameObj.achievementItem.SetActive(true);
			AchievementStatic.instance.effect=mGameObj.achievementEffect[0];
			AchievementStatic.instance.effect.SetActive(false);
			AchievementStatic.instance.success=mGameObj.success[0];
			AchievementStatic.instance.success.SetActive(false);
		}

		// Rebuilds the main UI after the backpack closes, once the shared achievement objects have
		// been handed back.
		if(mInitMain!=null&&Application.loadedLevelName=="MainUI"){
			mInitMain.InitUI();
		}

	}

	private void ButtonClick( GameObject go)
	{
		if (go == mBtnClose.gameObject) 
		{
			Hide();
		}
	}

}
