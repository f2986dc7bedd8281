/*
 * After any callback value but "false", this hides the item_key object if one is set and adds one
 * each of items 500029 to 500033, plus 50000 through AddGold2 and 50 through AddZuan. It then
 * hides LiBao6, shows the success prompt and calls SetShouChongLibao. Unless _danji is set, it
 * reports 6 and "ok006" to Umeng.
 */
using UnityEngine;
//首充礼包
public class LiBaoOk_6 : MonoBehaviour
{
	
	//支付监听
	public void OnLibao6(string str)
	{
		if(str == "false")
		{
			return;
		}
		// Without this check a purchase made while no item_key object is registered would throw
		// before any reward is added.
		if(Player.GetInstance().item_key != null)
		{
			Player.GetInstance().item_key.SetGameObject(false);
		}
		Player.GetInstance().AddItem(500029, 1);
		Player.GetInstance().AddItem(500030, 1);
		Player.GetInstance().AddItem(500031, 1);
		Player.GetInstance().AddItem(500032, 1);
		Player.GetInstance().AddItem(500033, 1);
		Player.GetInstance().AddGold2(50000);
		Player.GetInstance().AddZuan(50);
		
		GameObject.Find("LiBao").transform.Find("LiBao6").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		// This runs after the rewards and UI changes, so it is reached only if every lookup above
		// succeeded.
		Player.GetInstance().SetShouChongLibao();
		if(!Player.GetInstance()._danji)
		{
			SetUmeng(6);
			Umeng.Analytics.Event("ok006");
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
