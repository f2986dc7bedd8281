/*
 * Grants ten each of items 500036 and 500037 after payment, hides LiBao9, shows the success prompt
 * and reports 20 and "ok009" to Umeng unless _danji is set. In the 1001 to 1003 scenes,
 * GameUIlibaokey then decides whether to return to MainUI or reload the current level.
 */
using UnityEngine;


public class LiBaoOk_9 : MonoBehaviour
{
	//各种礼包监听
	public void OnLibao9(string str)
	{
		if (str == "false")
		{
			return;
		}
		Player.GetInstance().AddItem(500036, 10);
		Player.GetInstance().AddItem(500037, 10);
		
		GameObject.Find("LiBao").transform.Find("LiBao9").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		
		if(!Player.GetInstance()._danji)
		{
		SetUmeng(20);
		Umeng.Analytics.Event("ok009");
		}
		// Keys 1 and 6 go to MainUI. Every other key, including 2, reloads the level that GuankaID
		// names, so a key of 0 reloads it as well.
		if(Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
		{
			if(Player.GetInstance().GameUIlibaokey == 1)
			{
				Application.LoadLevel("MainUI");
			}
			else if(Player.GetInstance().GameUIlibaokey == 2)
			{
				string name = GetGuankaName(Player.GetInstance().GuankaID);
				Application.LoadLevel(name);
			}
			else if(Player.GetInstance().GameUIlibaokey == 6)
			{
				Application.LoadLevel("MainUI"); 
			}
			else
			{
				string name = GetGuankaName(Player.GetInstance().GuankaID);
				Application.LoadLevel(name);
			}
		}
	}
	
	/// <summary>
	/// Scans guankadate indices 0 to 98 for a matching id, keeping the last match's guankaName, or
	/// an empty string when none match; a list shorter than 99 entries throws.
	/// </summary>
	string GetGuankaName(int id)
	{
		Player player = Player.GetInstance();
		string name = string.Empty;
		for (int i = 0; i < 99; i++)
		{
			if(id == player.guankadate[i].id)
			{
				name = player.guankadate[i].guankaName;
			}
		}
		return name;
	}
	void SetUmeng(double gold)
	{
		string tell_type = string.Empty;
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				tell_type = jo.Call<string>("getType");
			}
		}
		if(tell_type == "1")
		 	Umeng.GA.Pay(gold ,Umeng.GA.PaySource.移动 , 0);
		if(tell_type == "2")
			Umeng.GA.Pay(gold ,Umeng.GA.PaySource.联通 , 0);
		if(tell_type == "3")
			Umeng.GA.Pay(gold ,Umeng.GA.PaySource.电信 , 0);
		if(tell_type == "4" || tell_type == string.Empty)
			Umeng.GA.Pay(gold , Umeng.GA.PaySource.不知道, 0);
	}
}
