/*
 * Builds a small popup that, once created, looks up its close button and text under the GuanYu
 * node, fills the text from SystemCaller's AboutInfo on every show, and hides itself when the
 * close button is clicked.
 */
using UnityEngine;

/// <summary>
/// 关于弹出窗口
/// </summary>
public class PDAboutPanel : CarUIBase
{
     CarUIButton mBtnClose;

     CarUIText mText;

    protected override void OnCreate()
    {
        if (mBtnClose == null)
        {
            mBtnClose = GetElement<CarUIButton>("GuanYu/Button_Close");
            mBtnClose.onBindEventClick(ButtonClick);
        }

        if(mText == null)
        {
            mText = GetElement<CarUIText>("GuanYu/Text");
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        mText.SetText(SingletonNoMono<SystemCaller>.Instance.AboutInfo());
    }

    void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
