/*
 * Grants 600 through AddZuan when the payment callback reports anything but "false", hides the
 * LiBao13 panel and shows the success prompt on Tishi. Unless _danji is set, it also reports a
 * payment of 30 and the event "ok013" to Umeng.
 */
using UnityEngine;


public class LiBaoOk_13 : MonoBehaviour {
	
	//600砖石
	
	//支付监听
	public void OnLibao13(string str)
	{
		// Only the exact string "false" aborts; any other value, including null, grants the
		// diamonds.
		if(str == "false")
		{
			return;
		}
		//添加砖石*600
		Player.GetInstance().AddZuan(600);
		
		GameObject.Find("LiBao").transform.Find("LiBao13").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		if(!Player.GetInstance()._danji)
		{
		SetUmeng(30);
		Umeng.Analytics.Event("ok013");
		}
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
		// getType codes "1" to "3" pick their PaySource and "4" or empty pick 不知道; any other
		// value, or null, reports nothing.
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
