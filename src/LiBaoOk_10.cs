/*
 * Grants the LiBao10 rewards unless the callback string is "false": it adds 500000 via AddGold2,
 * hides the LiBao10 panel and shows a notice. When _danji is false, it also reports a payment of
 * 30 and the event ok010.
 */
using UnityEngine;
using System;

public class LiBaoOk_10 : MonoBehaviour {

    public void OnLibao10(string str)
    {
        if (str == "false")
        {
            return;
        }

        Player.GetInstance().AddGold2(500000);
        GameObject.Find("LiBao").transform.Find("LiBao10").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
        if (!Player.GetInstance()._danji)
        {
            SetUmeng(30);
            Umeng.Analytics.Event("ok010");
        }
        // In scenes 1001, 1002 and 1003, the code sets time scale to 1 and refreshes the gold
        // display and skill data. These lookups need InitDate and Gameui/Button_beibao to exist in
        // those scenes.
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            Time.timeScale = 1;
            GameObject.Find("InitDate").GetComponent<InfoGameDate>().UpUIGold();

            GameObject.Find("Gameui").transform.Find("Button_beibao").GetComponent<Skill_Button>().InitSkillDate();
        }
    }

    /// <summary>
    /// Same getType mapping as the other handlers; an unmatched result sends no payment report.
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
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.不知道, 0);
        }
        else if (sim == String.Empty)
        {
            Umeng.GA.Pay(gold, Umeng.GA.PaySource.不知道, 0);
        }
    }
}
