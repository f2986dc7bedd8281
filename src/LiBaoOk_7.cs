/*
 * Grants ten each of three items after payment, hides LiBao7, shows the prompt and reports 20 and
 * "ok007" to Umeng unless _danji is set. It then routes by scene. From GuanKa it moves on to
 * UpGuankaID through the Loading scene. From the 1001 to 1003 scenes, GameUIlibaokey picks the
 * next step.
 */
using UnityEngine;

public class LiBaoOk_7 : MonoBehaviour {
	
	//======合剂===============================================================
	//合剂

	//支付监听
	public void OnLibao7(string str)
	{
		if(str == "false")
		{
			return;
		}
		
		Player.GetInstance().AddItem(500006, 10);
		Player.GetInstance().AddItem(500016, 10);
		Player.GetInstance().AddItem(500025, 10);
		
		GameObject.Find("LiBao").transform.Find("LiBao7").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		if(!Player.GetInstance()._danji)
		{
		SetUmeng(20);
		Umeng.Analytics.Event("ok007");
		}
		// The target level is stored in SetGuankaID and its name in loadingname before Loading is
		// entered, so that the Loading scene has both.
		if(Application.loadedLevelName == "GuanKa")
		{
			Player.GetInstance().SetGuankaID(Player.GetInstance().UpGuankaID);
			string name = GetGuankaName(Player.GetInstance().UpGuankaID);
			Player.GetInstance().loadingname = name;
			Application.LoadLevel("Loading");
		}	
		
		if(Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
		{
			// Key 4 returns to MainUI and key 5 reloads the current level by name. Key 6 opens
			// LiBao9 when libao_D is set and otherwise returns to MainUI; any other key stays in
			// the scene.
			if(Player.GetInstance().GameUIlibaokey == 4)
			{
				Application.LoadLevel("MainUI");
			}
			else if(Player.GetInstance().GameUIlibaokey == 5)
			{
				
				string name = GetGuankaName(Player.GetInstance().GuankaID);
				Application.LoadLevel(name);
			}
			else if(Player.GetInstance().GameUIlibaokey == 6)
			{
				if(Player.GetInstance().libao_D)
				{
					GameObject.Find("LiBao").transform.Find("LiBao9").gameObject.SetActive(true);
				}
				else
				{
					 Application.LoadLevel("MainUI"); 
				}
			}
		}
	}
	
	/// <summary>
	/// Scans guankadate indices 0 to 98 for the id, and the last match wins. For example, an id
	/// held only at index 4 returns that entry's guankaName; no match returns an empty string, and
	/// fewer than 99 entries throw.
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
