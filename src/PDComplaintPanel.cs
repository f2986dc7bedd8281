/*
 * Shows the complaint feedback form. OnCreate caches the three close buttons, the email label, the
 * content and phone input fields and the No/OK result panels once. Each show hides both result
 * panels, clears both inputs and fills the email label from SystemCaller's TouShuQQEmail; in three
 * specific scenes it also freezes time with Time.timeScale = 0, and OnHide sets it back to 1 for
 * the same scenes. One ButtonClick handler serves all three buttons and tells them apart by the
 * clicked GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 投诉反馈功能
/// </summary>
public class PDComplaintPanel : CarUIBase
{
     CarUIButton mBtnClose;

     CarUIButton mBtnFailClose;

     CarUIButton mBtnSuccessClose;

     CarUIText mEmailText;

    InputField mContentText;

    InputField mPhoneText;
    /// <summary>
    /// 失败面板
    /// </summary>
     GameObject FailObj;

    /// <summary>
    /// 成功面板
    /// </summary>
     GameObject SuccessObj;




    protected override void OnCreate()
    {
        if (mBtnClose == null)
        {
            mBtnClose = GetElement<CarUIButton>("Button_Close");
            mBtnClose.onBindEventClick(ButtonClick);
        }
        if (mEmailText == null)
        {
            mEmailText = GetElement<CarUIText>("Image (2)/Email");
        }

        if (mContentText == null)
        {
            mContentText = transform.FindChild("InputField").GetComponent<InputField>();
        }

        if (mPhoneText == null)
        {
            mPhoneText = transform.FindChild("Number").GetComponent<InputField>();
        }

        if (mBtnFailClose == null)
        {
            mBtnFailClose = GetElement<CarUIButton>("No/Image");
            mBtnFailClose.onBindEventClick(ButtonClick);
        }

        if (mBtnSuccessClose == null)
        {
            mBtnSuccessClose = GetElement<CarUIButton>("OK/Image (1)");
            mBtnSuccessClose.onBindEventClick(ButtonClick);
        }

        if(FailObj == null)
        {
            FailObj = transform.FindChild("No").gameObject;
        }

        if(SuccessObj == null)
        {
            SuccessObj = transform.FindChild("OK").gameObject;
        }



    }

    protected override void OnShow()
    {
        base.OnShow();

        FailObj.SetActive(false);
        SuccessObj.SetActive(false);

        // The scene check must match the one in OnHide exactly, or a scene listed here but not
        // there would stay at timeScale 0 after the panel closes.
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            Time.timeScale = 0;
        }

        mEmailText.SetText(SingletonNoMono<SystemCaller>.Instance.TouShuQQEmail());

        // Inputs are cleared on every show, so text typed before a hide is not kept.
        mContentText.text = string.Empty;
        mPhoneText.text = string.Empty;
    }

    protected override void OnHide()
    {
        base.OnHide();
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Closing the success panel also hides the whole form, while closing the fail panel only hides
    /// that panel and leaves the form shown.
    /// </summary>
    void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
        else if (go == mBtnSuccessClose.gameObject)
        {
            SuccessObj.SetActive(false);
            Hide();
        }
        else if (go == mBtnFailClose.gameObject)
        {
            FailObj.SetActive(false);
            Debug.Log("sad");
        }
    }

}
