/*
 * Shop panel built around a ShopStore. While it is open, it points the shared AchievementStatic
 * effect and success objects at its own copies. OnShow marks the store as shown, fills its items,
 * hides OnClickButton's achievement item and sends a showshop event. OnHide undoes this by
 * pointing AchievementStatic back at OnClickButton's first effect and success objects, then calls
 * InitMain.InitUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PDShopPanel : CarUIBase
{
    private ShopStore mShopStore;
    private CarUIButton mBtnClose;

    private GameObject mAchievement;          // 该界面内的成就效果
    private GameObject mSuccess;              // 该界面内的领取成功效果
    private OnClickButton mGameObj;
    private InitMain mInitMain;

    public ShopStore pShopStore { get { return mShopStore; } }

    protected override void OnCreate()
    {
        if (mShopStore == null)
        {
            mShopStore = transform.FindChild("BG/Goods").GetComponent<ShopStore>();
        }
        
        mBtnClose = GetElement<CarUIButton>("BG/Image");
        mBtnClose.onBindEventClick(ButtonClick);

        mAchievement = transform.FindChild("AchievementEffect").gameObject;
        mAchievement.SetActive(false);
        mSuccess = transform.FindChild("Success").gameObject;
    }

    protected override void OnShow()
    {
        base.OnShow();
        mShopStore.pIsShow = true;
        mShopStore.SetItemInfo();

        if (mGameObj == null)
        {
            mGameObj = OnClickButton.Instance;
            mGameObj.achievementItem.SetActive(false);
        }
        else
        {
            mGameObj.achievementItem.SetActive(false);
        }
        AchievementStatic.instance.effect = mAchievement;
        AchievementStatic.instance.effect.SetActive(false);

        // The previous success object is hidden before it is replaced, so it does not stay visible
        // while the shop is open.
        AchievementStatic.instance.success.SetActive(false);
        AchievementStatic.instance.success = mSuccess;
        AchievementStatic.instance.success.SetActive(false);

        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Shop", "1");

        if (mInitMain == null)
        {
            mInitMain = InitMain.Instance;
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        mShopStore.pIsShow = false;
        // mGameObj is set only in OnShow; if it is still null, the achievement objects are left as
        // they are.
        if (mGameObj != null)
        {
            mGameObj.achievementItem.SetActive(true);
            AchievementStatic.instance.effect = mGameObj.achievementEffect[0];
            AchievementStatic.instance.effect.SetActive(false);
            AchievementStatic.instance.success = mGameObj.success[0];
            AchievementStatic.instance.success.SetActive(false);
        }

        mInitMain.InitUI();
    }

    private void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
    /// <summary>
    /// Never reset, so UpdateStoreJustOnce starts the store update at most once for each panel
    /// instance.
    /// </summary>
    private bool mLock = false;

    public void UpdateStoreJustOnce()
    {
        if (mLock == false)
        {
            mLock = true;
            mShopStore.StartUpdate();
        }
    }

}
