/*
 * Grants three each of items 500029 to 500033 after any callback value but "false", hides LiBao8
 * and shows the success prompt. Unless _danji is set, it reports a payment of 30 and "ok008" to
 * Umeng.
 */
using UnityEngine;
//=====临时增益道具包===================================================================
//临时增益道具包
public class LiBaoOk_8 : MonoBehaviour
{
	//支付监听
	public void OnLibao8(string str)
	{
		if (str == "false")
		{
			return;
		}
		

		Player.GetInstance().AddItem(500029, 3);
		Player.GetInstance().AddItem(500030, 3);
		Player.GetInstance().AddItem(500031, 3);
		Player.GetInstance().AddItem(500032, 3);
		Player.GetInstance().AddItem(500033, 3);
		
		GameObject.Find("LiBao").transform.Find("LiBao8").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		if(!Player.GetInstance()._danji)
		{
		SetUmeng(30);
		Umeng.Analytics.Event("ok008");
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
		// The getType result picks the PaySource: "1", "2" and "3" each map to their member and
		// "4" or empty to 不知道, while anything else, or null, sends no Pay call.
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
