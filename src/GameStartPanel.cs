/*
 * Start panel that binds its close button once, hides itself on that click and then reports true
 * through the callback set by SetData.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 游戏开局界面
/// </summary>
public class GameStartPanel : CarUIBase
{
    //关闭按钮
    private CarUIButton mBtnClose;
    private Action<bool> SAction;

    /// <summary>
    /// 界面设置
    /// </summary>
    private void Awake()
    {
        // The null check means the click handler is bound only while the field is still unset.
        if (mBtnClose == null)
        {
            mBtnClose = GetElement<CarUIButton>("BtnClose");
            mBtnClose.onBindEventClick(ButtonClick);
        }
    }

    /// <summary>
    /// 设置关闭回调
    /// </summary>
    /// <param name="_saction">关闭界面时的回调</param>
    public void SetData(Action<bool> _saction = null)
    {
        // Calling this with no argument clears any earlier callback.
        SAction = _saction;
    }

    /// <summary>
    /// 界面点击
    /// </summary>
    /// <param name="go">被点击的对象</param>
    private void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)//关闭界面
        {
            Hide();
            // The callback runs after Hide; with none set, only the hide happens.
            if (SAction != null)
                SAction(true);
        }
    }
}
