using UnityEngine;

/// <summary>
/// 签到功能面板
/// </summary>
public class PDCheckDayPanel : CarUIBase
{
     CarUIButton mBtnClose;

    PremptLerp mPrempScript;

    InitMain mInitMainScript;

    protected override void OnCreate()
    {
        // Unlike the other panels, fields are reassigned and the click handler bound again on each
        // Create; each binding replaces the one before.
        mPrempScript = transform.FindChild("BG/Prompt").GetComponent<PremptLerp>();
        mBtnClose = GetElement<CarUIButton>("BG/Btn_Close");
        mBtnClose.onBindEventClick(ButtonClick);

    }

    protected override void OnShow()
    {
        base.OnShow();
        mPrempScript.Hid();
    }

    protected override void OnHide()
    {
        base.OnHide();
        if (mInitMainScript == null)
        {
            mInitMainScript = InitMain.Instance;
            // The main UI is refreshed on every hide, not only the first.
            mInitMainScript.InitUI();
        }
        else
            mInitMainScript.InitUI();
    }

    void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
