/*
 * Reusable confirm dialog. Callers assign OnTipConfirm and OnTipCancel, then call SetStateData to
 * set the message and choose which buttons appear. Both confirm buttons route to OnConfirm and the
 * cancel button to OnCancel. Each handler calls its delegate if one is set and then hides the
 * panel. Nothing shown here clears the delegates, so a caller reusing the panel replaces them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PDTipPanel : CarUIBase
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate OnTipConfirm;
    public VoidDelegate OnTipCancel;

    private TipType tipType = TipType.ConfirmCancle;
    private string TipContent;
    private CarUIBase intentPanel;

    private CarUIButton mBtnConfirm;
    private CarUIButton mBtnCancel;
    private CarUIButton mBtnConfirmSingel;
    private CarUIText mContent;
    private CarUIText mBtnConfirmText;

    protected override void OnCreate()
    {
        if (mBtnConfirm == null)
        {
            mBtnConfirm = GetElement<CarUIButton>("BtnConfirm");
            mBtnConfirm.onBindEventClick(OnConfirm);
        }
        if (mBtnCancel == null)
        {
            mBtnCancel = GetElement<CarUIButton>("BtnCancel");
            mBtnCancel.onBindEventClick(OnCancel);
        }
        if (mBtnConfirmSingel == null)
        {
            mBtnConfirmSingel = GetElement<CarUIButton>("BtnConfirmSingel");
            mBtnConfirmSingel.onBindEventClick(OnConfirm);
        }
        if (mBtnConfirmText == null)
        {
            mBtnConfirmText = GetElement<CarUIText>("BtnConfirmSingel/Text");
        }
        if (mContent == null)
        {
            mContent = GetElement<CarUIText>("JieShao/Text");
        }
    }

    /// <summary>
    /// 单按钮文本的样式
    /// </summary>
    /// <param name="tiptype"></param>
    /// <param name="content"></param>
    public void SetStateData(TipType tiptype, string content)
    {
        mContent.SetText(content);
        // Confirm and Buy show the single button with different labels. ConfirmCancle and Quit
        // show the confirm/cancel pair, and Quit also sends an interrupt/pause event. A TipType
        // with no case leaves button visibility as it was.
        switch (tiptype)
        {
            case TipType.Confirm :
                // Only the single button's label is rewritten; the labels of the paired buttons
                // are not changed here.
                mBtnConfirmText.SetText("确定");
                mBtnConfirmSingel.Show();
                mBtnConfirm.Hide();
                mBtnCancel.Hide();
                break;
            case TipType.ConfirmCancle :
                mBtnConfirmSingel.Hide();
                mBtnConfirm.Show();
                mBtnCancel.Show();
                break;
            case TipType.Buy :
                mBtnConfirmText.SetText("购买");
                mBtnConfirmSingel.Show();
                mBtnConfirm.Hide();
                mBtnCancel.Hide();
                break;
            case TipType.Quit:
                SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "pause", "1");
                mBtnConfirmSingel.Hide();
                mBtnConfirm.Show();
                mBtnCancel.Show();
                break;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }


    private void OnConfirm(GameObject go)
    {
        // Accepts either confirm button. The delegate runs before Hide, with the clicked button as
        // its argument.
        if (go == mBtnConfirm.gameObject || go == mBtnConfirmSingel.gameObject)
        {
            if (OnTipConfirm != null)
            {
                OnTipConfirm(go);
            }
            Hide();
        }
    }

    private void OnCancel(GameObject go)
    {
        // The panel hides even when no cancel delegate is set.
        if (go == mBtnCancel.gameObject)
        {
            if (OnTipCancel != null)
            {
                OnTipCancel(go);
            }
            Hide();
        }
        
    }
}
