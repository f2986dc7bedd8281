/*
 * Runs the achievement popup. OnCreate finds the close button, the AchievementSet under BG/Goods
 * (starting its updates once), an effect object and a success object, and hides the success
 * object. Each show refreshes the achievement list and hides the achievementItem of the
 * OnClickButton singleton. Each hide calls InitMain.InitUI, shows achievementItem again and points
 * AchievementStatic's effect and success back at OnClickButton's first entries. OnHide expects
 * OnShow to have run first, since mInitMain is only fetched there.
 */
using UnityEngine;

/// <summary>
/// 成就功能
/// </summary>
public class PDAchievePanel : CarUIBase
{
     CarUIButton mBtnClose;

     AchievementSet mAchievement;

    InitMain mInitMain;

    GameObject mAchievementEffect;

    GameObject mSuccessObj;

    /// <summary>
    /// 成就提示框
    /// </summary>
    OnClickButton mGameObj;

    /// <summary>
    /// Each lookup is guarded by a null check, so a later OnCreate keeps the first references and
    /// does not bind ButtonClick a second time.
    /// </summary>
    protected override void OnCreate()
    {
        if (mBtnClose == null)
        {
            mBtnClose = GetElement<CarUIButton>("BG/Close");
            mBtnClose.onBindEventClick(ButtonClick);
        }

        if (mAchievement == null)
        {
            mAchievement = transform.FindChild("BG/Goods").GetComponent<AchievementSet>();
            mAchievement.StartUpdate();
        }

        if (mAchievementEffect == null)
        {
            mAchievementEffect = transform.FindChild("AchievementEffect").gameObject;
        }

        if (mSuccessObj == null)
        {
            mSuccessObj = transform.FindChild("Success").gameObject;
            mSuccessObj.SetActive(false);
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        if (mAchievement != null)
        {
            mAchievement.SetAchievement();
        }

        if (mInitMain == null)
        {
            mInitMain = InitMain.Instance;
        }

        if (mGameObj == null)
        {
            mGameObj = OnClickButton.Instance;
            mGameObj.achievementItem.SetActive(false);
        }
        else
        {
            mGameObj.achievementItem.SetActive(false);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        mInitMain.InitUI();

        if (mGameObj != null)
        {
            mGameObj.achievementItem.SetActive(true);

            // The effect and success targets are reset to the first entries of OnClickButton's
            // arrays, hiding the old effect and success objects before swapping them.
            AchievementStatic.instance.effect.SetActive(false);
            AchievementStatic.instance.effect = mGameObj.achievementEffect[0];
            AchievementStatic.instance.effect.SetActive(false);
            AchievementStatic.instance.success.SetActive(false);
            AchievementStatic.instance.success = mGameObj.success[0];
            AchievementStatic.instance.success.SetActive(false);
        }
    }

    void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
