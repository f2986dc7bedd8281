/*
 * Grants the LiBao1 rewards when the callback string is anything but "false": it hides item_key's
 * object if set, adds one each of items 500006 and 500025, hides the LiBao1 panel, shows a notice
 * and calls SetTiyanLibao. When _danji is false, it also reports a payment of 0.1 and the event
 * ok001.
 */
using UnityEngine;
using System;

public class LiBaoOk_1 : MonoBehaviour {

    public void OnLibao1(string str)
    {
        if (str == "false")
        {
            return;
        }

        if (Player.GetInstance().item_key != null)
        { 
            Player.GetInstance().item_key.SetGameObject(false);
        }
        Player.GetInstance().AddItem(500006, 1);
        Player.GetInstance().AddItem(500025, 1);
        GameObject.Find("LiBao").transform.Find("LiBao1").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
        Player.GetInstance().SetTiyanLibao();
        if (!Player.GetInstance()._danji)
        {
            SetUmeng(0.1f);
            Umeng.Analytics.Event("ok001");
        }
    }

    /// <summary>
    /// Asks the current Android activity for getType. It maps "1", "2" and "3" to three PaySource
    /// values, and "4" or an empty result to the remaining one. Any other result, including null,
    /// reports nothing. The using blocks release the Java references.
    /// </summary>
    private void SetUmeng(double gold)
    {
        String sim = String.Empty;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                sim = jo.Call<String>("getType");
            }
        }
        if (sim == "1")
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.移动, 0);
        }
        else if (sim == "2")
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.联通, 0);
        }
        else if (sim == "3")
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.电信, 0);
        }
        else if (sim == "4")
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.不知道 , 0);
        }
        else if (sim == String.Empty)
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.不知道, 0);
        }
    }

}
