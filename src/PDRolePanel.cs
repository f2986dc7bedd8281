/*
 * Drives a role-browsing panel. OnCreate finds the buttons, skill slots and display elements by
 * hierarchy path and binds every button to ButtonClick. OnShow resets Player.GengHuanID to the
 * active role, refreshes UpDataWLW, renders that role into the RawImage through a RenderIdleUnit,
 * and shows or hides the upgrade button based on lock state. The arrow buttons cycle GengHuanID
 * through 1001–1005, the fight button makes it the player's role, and the unlock button buys it
 * through a gift index. OnHide restores the main scene's role display, releases the render unit
 * and refreshes PDMainPanel; GengHuanID is the state every handler shares.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PDRolePanel : CarUIBase
{
    private CarUIButton mBtnClose;
    private CarUIButton mBtnRight;
    private CarUIButton mBtnLeft;
    private CarUIButton mBtnUnLock;
    private CarUIButton mBtnFight;
    private CarUIButton mBtnUpLevel;

    /// <summary>
    /// Valid only after OnCreate has assigned mBtnUpLevel; CheckRoleLockState toggles this object's
    /// visibility.
    /// </summary>
    public GameObject pBtnUpLevel { get { return mBtnUpLevel.gameObject; } }

    private InitMain mInitMain;
    private UpDataWLW mUpdatawlw;
    private MoJingPanel mMojingPanel;
    /// <summary>
    /// One WlWSkillBuffNameInit per Content/RoleSkill1..RoleSkill5 child, where index i holds
    /// RoleSkill(i+1).
    /// </summary>
    private List<WlWSkillBuffNameInit> mSkillBuffs;
    /// <summary>
    /// The unit currently drawing a role model into mRawImg, or null when none is shown; CreateUnit
    /// and OnHide call ReleaseSourse before dropping it.
    /// </summary>
    private RenderIdleUnit mRoleUnit;


    // Idle
    private RawImage mRawImg;

    // 战斗额外添加的
    private GameObject mFightImg;

    // 新手引导
    private GameObject mXinshou3;
    private GameObject mXinshou4;
    /// <summary>
    /// Both objects are set inactive in OnCreate; these getters let other code reach them.
    /// </summary>
    public GameObject pXinshou3 { get { return mXinshou3; } }
    public GameObject pXinshou4 { get { return mXinshou4; } }

    private Image mNameImg;
    private Text mRoleNameText;

    private Text mPowerText;
    private Text mArmorText;
    private Text mHpText;

    private Text mRoleLvText;
    private Text mRoleLvNameText;
    private Image mRoleExpImg;
    private GameObject mExpObject; //经验部分的所有内容


    private GameObject mUnlockString;        // 解锁条件读取图片
    private Text mUnlockText;        // 解锁条件读取图片

    private GameObject mUnlockBtn;           // 解锁按钮
    private Text mUnlockGold;        // 标记解锁需要钱

    private GameObject mYichuzhanObject;    // 已出战图片
    private GameObject mChuZhanObject;      // 出战按钮

    /// <summary>
    /// Each getter returns null until Component has run during OnCreate.
    /// </summary>
    public Image pNameImg          { get { return mNameImg; } }
    public Text pRoleNameText      { get { return mRoleNameText; } }
    public Text pPowerText         { get { return mPowerText; } }
    public Text pArmorText         { get { return mArmorText; } }
    public Text pHpText            { get { return mHpText; } }
    public Text pRoleLvText        { get { return mRoleLvText; } }
    public Text pRoleLvNameText    { get { return mRoleLvNameText; } }
    public Image pRoleExpImg       { get { return mRoleExpImg; } }
    public GameObject pExpObject   { get { return mExpObject; } }
    public GameObject pUnlockString { get { return mUnlockString; } }
    public Text pUnlockText { get { return mUnlockText; } }
    public GameObject pUnlockBtn { get { return mUnlockBtn; } }
    public Text pUnlockGold { get { return mUnlockGold; } }
    public GameObject pYichuzhanObject    { get { return mYichuzhanObject; } }
    public GameObject pChuZhanObject    { get { return mChuZhanObject; } }

    /// <summary>
    /// The same five RoleSkill children as mSkillBuffs, held here as GameObjects and filled in
    /// Component.
    /// </summary>
    private GameObject[] mRoleSkills;
    public GameObject[] pRoleSkills { get { return mRoleSkills; } }


    /// <summary>
    /// Every lookup is guarded by a null check, so calling this again keeps the existing references
    /// and does not bind a second click handler. All buttons share ButtonClick, which tells them
    /// apart by the clicked GameObject.
    /// </summary>
    protected override void OnCreate()
    {
        if (mBtnClose == null)
        {
            mBtnClose = GetElement<CarUIButton>("BG/WulingWei/Button_Close");
            mBtnClose.onBindEventClick(ButtonClick);
        }
        if (mBtnRight == null)
        {
            mBtnRight = GetElement<CarUIButton>("Content/ButtonYou");
            mBtnRight.onBindEventClick(ButtonClick);
        }
        if (mBtnLeft == null)
        {
            mBtnLeft = GetElement<CarUIButton>("Content/ButtonZuo/Image");
            mBtnLeft.onBindEventClick(ButtonClick);
        }
        if (mSkillBuffs == null)
        {
            mSkillBuffs = new List<WlWSkillBuffNameInit>();
            // The count of 5 matches the child names RoleSkill1 to RoleSkill5; each slot is
            // initialised as soon as it is found.
            for (int i = 0; i < 5; i++)
            {
                mSkillBuffs.Add(transform.FindChild("Content/RoleSkill" + (i + 1)).GetComponent<WlWSkillBuffNameInit>());
                mSkillBuffs[i].InitStatue();
            }
        }
        if (mBtnUnLock == null)
        {
            mBtnUnLock = GetElement<CarUIButton>("BG/WulingWei/JieSuoButton");
            mBtnUnLock.onBindEventClick(ButtonClick);
        }
        if (mFightImg == null)
        {
            // This child, YiChuZhanSprite, is also stored as mYichuzhanObject in Component. It
            // starts hidden here.
            mFightImg = transform.FindChild("BG/WulingWei/YiChuZhanSprite").gameObject;
            mFightImg.SetActive(false);
        }
        if (mBtnFight == null)
        {
            mBtnFight = GetElement<CarUIButton>("BG/WulingWei/ChuZhanButton");
            mBtnFight.onBindEventClick(ButtonClick);
        }
        if (mBtnUpLevel == null)
        {
            mBtnUpLevel = GetElement<CarUIButton>("BG/WulingWei/LibaoLV");
            mBtnUpLevel.onBindEventClick(ButtonClick);
        }

        if (mMojingPanel == null)
        {
            mMojingPanel = transform.FindChild("Content/mojingpanel").GetComponent<MoJingPanel>();
        }

        if (mXinshou3 == null)
        {
            mXinshou3 = transform.FindChild("Xinshou3").gameObject;
            mXinshou3.SetActive(false);
        }
        if (mXinshou4 == null)
        {
            mXinshou4 = transform.FindChild("Xinshou4").gameObject;
            mXinshou4.SetActive(false);
        }
        // Runs after the buttons are bound and fills the display references behind the public
        // getters.
        Component();
    }

    /// <summary>
    /// Only looks up elements and binds no handlers. Several fields point at objects that already
    /// have button fields: JieSuoButton, ChuZhanButton and YiChuZhanSprite.
    /// </summary>
    private void Component()
    {
        if (mRawImg == null)
        {
            mRawImg = transform.FindChild("RawImage").GetComponent<RawImage>();
        }
        if (mNameImg == null)
        {
            mNameImg = transform.FindChild("BG/WulingWei/Name").GetComponent<Image>();
        }
        if (mRoleNameText == null)
        {
            mRoleNameText = transform.FindChild("BG/WulingWei/RoleNames").GetComponent<Text>();
        }
        if (mPowerText == null)
        {
            mPowerText = transform.FindChild("Content/Power/Power_Num").GetComponent<Text>();
        }
        if (mArmorText == null)
        {
            mArmorText = transform.FindChild("Content/Hudun/Hudun_Num").GetComponent<Text>();
        }
        if (mHpText == null)
        {
            mHpText = transform.FindChild("Content/Hp/Hp_Num").GetComponent<Text>();
        }
        if (mRoleLvText == null)
        {
            mRoleLvText = transform.FindChild("BG/WulingWei/JingYan/Image/LV").GetComponent<Text>();
        }
        if (mRoleLvNameText == null)
        {
            mRoleLvNameText = transform.FindChild("BG/WulingWei/JingYan/Image/Lv_text").GetComponent<Text>();
        }
        if (mRoleExpImg == null)
        {
            mRoleExpImg = transform.FindChild("BG/WulingWei/JingYan/JingYan_Tiao").GetComponent<Image>();
        }
        if (mExpObject == null)
        {
            mExpObject = transform.FindChild("BG/WulingWei/JingYan").gameObject;
        }

        if (mUnlockString == null)
        {
            mUnlockString = transform.FindChild("BG/WulingWei/role_text").gameObject;
        }
        // role_text is stored twice, as a GameObject for showing and hiding and as a Text for its
        // content.
        if (mUnlockText == null)
        {
            mUnlockText = transform.FindChild("BG/WulingWei/role_text").GetComponent<Text>();
        }
        if (mUnlockBtn == null)
        {
            mUnlockBtn = transform.FindChild("BG/WulingWei/JieSuoButton").gameObject;
        }
        if (mUnlockGold == null)
        {
            mUnlockGold = transform.FindChild("BG/WulingWei/JieSuoButton/JieSuoGold").GetComponent<Text>();
        }
        if (mYichuzhanObject == null)
        {
            mYichuzhanObject = transform.FindChild("BG/WulingWei/YiChuZhanSprite").gameObject;
        }
        if (mChuZhanObject == null)
        {
            mChuZhanObject = transform.FindChild("BG/WulingWei/ChuZhanButton").gameObject;
        }
        if (mRoleSkills == null)
        {
            mRoleSkills = new GameObject[5];
            for (int i = 0; i < mRoleSkills.Length; i++)
            {
                // For i = 0..4 this produces "Content/RoleSkill1" through "Content/RoleSkill5".
                mRoleSkills[i] = transform.FindChild(string.Format("Content/RoleSkill{0}", i+1)).gameObject;
            }
        }
    }

    

    /// <summary>
    /// The order matters. GengHuanID is reset to player_roleID first, so browsing always starts on
    /// the active role. Then the main scene role is hidden, the data and model are refreshed for
    /// that ID, and the upgrade button is set.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        Player.GetInstance().GengHuanID = Player.GetInstance().player_roleID;
        if (mInitMain != null)
        {
            mInitMain.SetJiaoSeActive(false);
        }
        else
        {
            // InitMain.Instance is cached on the first show. OnHide relies on mInitMain, so it
            // needs OnShow to have run.
            mInitMain = InitMain.Instance;
            mInitMain.SetJiaoSeActive(false);
        }
        if (mUpdatawlw != null)
        {
            mUpdatawlw.InitWLWData(Player.GetInstance().GengHuanID);

        }
        else
        {
            // Found once through the GameObject named InitUI and cached. Other methods here use
            // UpDataWLW.Instance instead.
            mUpdatawlw = GameObject.Find("InitUI").GetComponent<UpDataWLW>();
            mUpdatawlw.InitWLWData(Player.GetInstance().GengHuanID);
        }
        // GengHuanID = player_roleID
        CreateUnit(Player.GetInstance().player_roleID);

        // 状态刷新
        CheckRoleLockState();
    }

    /// <summary>
    /// Frees any model already shown and then builds a new RenderIdleUnit on mRawImg for the given
    /// role ID, which defaults to 1001.
    /// </summary>
    public void CreateUnit(int id = 1001)
    {
        // 移除之前显示的模型
        if (mRoleUnit != null)
        {
            mRoleUnit.ReleaseSourse();
            mRoleUnit = null;
        }

		// After the release above, mRoleUnit is null at this point, so a fresh unit is built on
		// every call.
		if (mRoleUnit == null) {
			mRoleUnit = new RenderIdleUnit(mRawImg);
            // These camera size, idle and position values are fixed constants applied to every
            // role.
            mRoleUnit.pRenderTexObj.pCamera.orthographicSize = 1.3f;

			mRoleUnit.ClearIdles (-0.5f);
			mRoleUnit.AddIdle (id,  new Vector3(-0.16f, -0.75f, 0f));
		}
    }

    /// <summary>
    /// 根据当前所选角色的角色ID解锁状态，控制升级按钮的显隐状态的
    /// </summary>
    private void CheckRoleLockState()
    {
        Player tPlayer = Player.GetInstance();
        // Roledata is indexed by GengHuanID - 1001, so 1001→0 and 1003→2. The ID must lie within
        // Roledata. When Role_suo is false the upgrade button is hidden; when true it is shown.
        if (!tPlayer.Roledata[tPlayer.GengHuanID - 1001].Role_suo)
        {
            mBtnUpLevel.Hide();
        }
        else
        {
            mBtnUpLevel.Show();
        }
        
        // Also refreshes the role data, so callers such as the gift callbacks need only call this
        // method.
        UpDataWLW.Instance.InitWLWData(tPlayer.GengHuanID);
    }

    /// <summary>
    /// Picks how the main scene shows the role. When TaoZhuangKey is false it calls SetJiaoSe().
    /// Otherwise it calls TaoZhuang when MainScenetaozhuang is true, or SetJiaoSe2 when it is
    /// false. Both take the zero-based index NewQieHuanID - 1001.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        mMojingPanel.HideMoJingPanel();
        Player.GetInstance().SetXinShou2();
        // 按照玩家当前的角色位置
        if (Player.GetInstance().TaoZhuangKey == false)
        {
            mInitMain.SetJiaoSe();
        }
		else if (Player.GetInstance().MainScenetaozhuang == true)
		{
			// For example, NewQieHuanID 1002 gives index 1.
			mInitMain.TaoZhuang( Player.GetInstance().NewQieHuanID - 1001);
		}
		else
        {
            mInitMain.SetJiaoSe2(Player.GetInstance().NewQieHuanID - 1001);
        }

        // The render unit is released on every hide, and the next OnShow builds a new one through
        // CreateUnit.
        if (mRoleUnit != null)
        {
            mRoleUnit.ReleaseSourse();
            mRoleUnit = null;
        }
        // 当前选中的角色换了
        PDMainPanel mainPanel = UIManager.Instance.CreateUIManagerPanel<PDMainPanel>("PDMainPanel");
        if (mainPanel != null)
        {
            mainPanel.QieHuanIDUpdate();
        }

    }

    /// <summary>
    /// Dispatches by comparing the clicked object with each button's GameObject. Only the first
    /// match runs.
    /// </summary>
    private void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
        else if (go == mBtnRight.gameObject)
        {
            // The arrow branches re-render even when SetRight or SetLeft returns early because
            // Xinshou2 is false; in that case the same role is drawn again.
            mMojingPanel.HideMoJingPanel();
            SetRight();
            // GengHuanID
            CreateUnit(Player.GetInstance().GengHuanID);
        }
        else if (go == mBtnLeft.gameObject)
        {
            mMojingPanel.HideMoJingPanel();
            SetLeft();
            // GengHuanID
            CreateUnit(Player.GetInstance().GengHuanID);
        }
        else if (go == mBtnUnLock.gameObject)
        {
            UnLockRoleGift();
        }
        else if(go == mBtnUpLevel.gameObject)
        {
            // 升级
            UIManager.Instance.GiftClickSingle(14, (flag) =>
            {
                // Runs when the gift-14 flow reports back. The flag is ignored and the browsed
                // role's data is reloaded.
                UpDataWLW.Instance.InitWLWData(Player.GetInstance().GengHuanID);
            });
        }
        else if (go == mBtnFight.gameObject)
        {
            // Commits the browsed GengHuanID as the player's role through SetRoleID. This branch
            // does not check the lock state.
            Player tPlayer = Player.GetInstance();
            // 直接上阵
            tPlayer.SetRoleID(tPlayer.GengHuanID);
            UpDataWLW.Instance.InitWLWData(tPlayer.GengHuanID);
        }
    }

    /// <summary> /
    /// 完成是在这个范围内更换角色icon
    /// </summary>
    private void SetRight()
    {
        Player tPlayer = Player.GetInstance();
        if (!tPlayer.Xinshou2)
        {
            return;
        }
        // Wraps forward at the end: 1005→1001; otherwise the ID goes up by one, so 1003→1004. The
        // ID is left unchanged while Xinshou2 is false.
        if (tPlayer.GengHuanID == 1005)
        {
            tPlayer.GengHuanID = 1001;
        }
        else
        {
            tPlayer.GengHuanID += 1;
        }
        UpDataWLW.Instance.InitWLWData(tPlayer.GengHuanID);
        CheckRoleLockState();
    }
    /// <summary>
    /// 完成是在这个范围内更换角色icon
    /// </summary>
    private void SetLeft()
    {
        Player tPlayer = Player.GetInstance();
        if (!tPlayer.Xinshou2)
        {
            return;
        }
        // Wraps backward: 1001→1005; otherwise the ID goes down by one, so 1004→1003.
        if (tPlayer.GengHuanID == 1001)
        {
            tPlayer.GengHuanID = 1005;
        }
        else
        {
            tPlayer.GengHuanID -= 1;
        }
        UpDataWLW.Instance.InitWLWData(tPlayer.GengHuanID);
        CheckRoleLockState();
    }

	/// <summary>
	/// 解锁角色按钮的处理
	/// </summary>
	private void UnLockRoleGift()
	{
        // 根据对象的不同显示不同的请求界面
        Player tPlayer = Player.GetInstance();
        // Maps the browsed role to a gift index: 1002→2, 1003→4, 1004→3 and 1005→5. Role 1001, and
        // any ID without a case, does nothing.
        switch (tPlayer.GengHuanID)
        {
            case 1002:
                DisplayGift(2);
                break;
            case 1003:
                DisplayGift(4);
                break;
            case 1004:
                DisplayGift(3);
                break;
            case 1005:
                DisplayGift(5);
                break;
        }
    }

    /// <summary>
    /// Holds the gift index between DisplayGift and ConfirmBuyRole, because the tip callback
    /// receives only a GameObject.
    /// </summary>
    int mGiftindex;
    /// <summary>
    /// 根据当前的index来购买解锁角色
    /// </summary>
    /// <param name="giftIndex"></param>
    private void DisplayGift(int giftIndex)
    {
        // When PublishMentGame() returns 1, the gift flow opens directly. Otherwise a
        // ConfirmCancle tip asks first, and its cancel callback is null, so cancelling only closes
        // the tip.
        if (SingletonNoMono<global::SystemCaller>.Instance.PublishMentGame() == 1)
        {
            UIManager.Instance.GiftClickSingle(giftIndex, (flag) =>
            {
                CheckRoleLockState();
            });
        }
        else
        {
            mGiftindex = giftIndex;
            // 审核，展示二次确认按钮
            UIManager.Instance.ShowTip(new PDTipPanel.VoidDelegate(ConfirmBuyRole), null, TipType.ConfirmCancle, "是否购买该角色");
        }
    }

    /// <summary>
    /// Ignores go and buys with the stored mGiftindex. The callback re-checks the lock state so the
    /// upgrade button reflects the purchase.
    /// </summary>
    void ConfirmBuyRole(GameObject go)
    {
        // 购买该角色
        UIManager.Instance.GiftClickSingle(mGiftindex, (flag) =>
        {
            CheckRoleLockState();
        });
    }

}
