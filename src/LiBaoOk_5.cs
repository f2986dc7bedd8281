/*
 * Unlocks a role after payment: SetRoleData(4, 4, 0) records it and wlw is refreshed for 1005,
 * which is the second argument plus 1001. It then hides LiBao5 and shows the success prompt,
 * closes the unlock panel when in MainUI, and reports 30 and "ok005" to Umeng unless _danji is
 * set.
 */
using UnityEngine;

public class LiBaoOk_5 : MonoBehaviour {
	
	public UpDataWLW wlw;

	//支付监听
	public void OnLibao5(string str)
	{
		if(str == "false")
		{
			return;
		}
		
		Player player = Player.GetInstance();
		player.SetRoleData(4, 4, 0);
		
		wlw.InitWLWData(1005);
		
		GameObject.Find("LiBao").transform.Find("LiBao5").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		
		//激活职业
		if(Application.loadedLevelName == "MainUI")
		{
			GameObject.Find("MainJieSuo").GetComponent<CloseJieSuoButton>().OnClose();
		}
		if(!Player.GetInstance()._danji)
		{
		SetUmeng(30);
		Umeng.Analytics.Event("ok005");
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
