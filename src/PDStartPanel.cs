/*
 * Start screen. Awake binds an about button and a complaint button, and the complaint button shows
 * only when TouShu_Ctl() returns 1. Start runs a coroutine that waits for the end of the frame,
 * opens GameStartPanel when Splash_Control() is 1, and calls Guide when Player.Xinshou is false.
 * Guide sends gift 10 and, in its callback, queues gift 9 after 0.1 s, or otherwise falls back to
 * RandomGiftAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;


public class PDStartPanel : CarUIBase
{
    private CarUIButton mBtnComplaint;
    private CarUIButton mBtnAbout;
    private void Awake()
    {
        mBtnComplaint = GetElement<CarUIButton>("TousuButton");
        mBtnComplaint.onBindEventClick(ButtonClick);
        // Hidden first, so it stays hidden unless the check below returns 1.
        mBtnComplaint.Hide();
        if (SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl() == 1)
        {
            mBtnComplaint.Show();
        }
        mBtnAbout = GetElement<CarUIButton>("Image/GuanYu");
        mBtnAbout.onBindEventClick(ButtonClick);
    }

    private void Start()
    {
        StartCoroutine(DelayShowGameStartPanel());
    }

    IEnumerator DelayShowGameStartPanel()
    {
        // Everything after this waits until the end of the frame in which Start ran.
        yield return new WaitForEndOfFrame();

        if (SingletonNoMono<SystemCaller>.Instance.Splash_Control() == 1)
        {
            // 边玩立即玩边确认蒙层
            GameStartPanel panel = UIManager.Instance.CreateUIManagerPanel<GameStartPanel>("GameStartPanel");
            if (panel != null)
            {
                panel.Show();
            }
        }

        if (!Player.GetInstance().Xinshou)
        {
            Guide();
        }
    }

    private void Guide()
    {
        // Both checks must return 1 for the gift-10 path; any other result goes to
        // RandomGiftAction.
        if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1 && SingletonNoMono<SystemCaller>.Instance.DropC_Function() == 1)
        {
            // 第一次游戏
            // 送礼物
            UIManager.Instance.GiftClickSingle(10, (flag) =>
            {
                // 第一次下载
                // 打开开始界面
                if (SingletonNoMono<SystemCaller>.Instance.DropD_Function() == 1)
                {
                    // DropD_Function is checked when the gift callback fires, not when Guide
                    // starts.
                    StartCoroutine(this.DelayShow());
                }
            });
        }
        else
        {
            RandomGiftAction();
        }
    }

    private IEnumerator DelayShow()
    {
        yield return new WaitForSeconds(0.1f);
        UIManager.Instance.GiftClickSingle(9, null);
    }

    private void RandomGiftAction()
    {
        Player tPlayer = Player.GetInstance();
        
        // A value of 1 means a random package is pending. It is opened once and set to 2, so it
        // does not fire again. DropC_Act is set to 1 on every call.
        if (tPlayer.Random_Act == 1)
        {
            UIManager.Instance.GiftClickSingle(tPlayer.Random_PackageID, null);
            tPlayer.Random_Act = 2;
        }
        
        tPlayer.DropC_Act = 1;
    }

    private void ButtonClick(GameObject go)
    {
        if (go == mBtnAbout.gameObject)
        {
            PDAboutPanel mAboutPanel = UIManager.Instance.CreateUIManagerPanel<PDAboutPanel>("PDAboutPanel");
            if (mAboutPanel != null)
            {
                mAboutPanel.Show();
            }
        }
        else if (go == mBtnComplaint.gameObject)
        {
            Debug.Log("Show Complaint");
            PDComplaintPanel mComplaintPanel = UIManager.Instance.CreateUIManagerPanel<PDComplaintPanel>("PDComplaintPanel");
            if (mComplaintPanel != null)
            {
                mComplaintPanel.Show();
            }
        }
    }


}
