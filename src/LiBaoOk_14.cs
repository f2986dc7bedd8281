/*
 * After a successful payment this raises the current role's WLW by ten levels, briefly shows that
 * role's _shengji object, refreshes wlw, hides LiBao14 and shows the success prompt. Unless _danji
 * is set, it reports 20 and "ok014" to Umeng.
 */
using UnityEngine;

public class LiBaoOk_14 : MonoBehaviour {

	public UpDataWLW wlw;
	
	//升级10级位置
	public GameObject[] _shengji;
	int roleIndex = 0;
	//支付监听
	public void OnLibao14(string str)
	{
		if(str == "false")
		{
			return;
		}

		// The role ID becomes an index by subtracting 1001, so 1003 gives 2; IDs below 1001 or
		// past the array length throw at the _shengji access.
		roleIndex = Player.GetInstance().GengHuanID - 1001;
		Player.GetInstance().AddWLWExpLv_10(roleIndex);
		_shengji[roleIndex].SetActive(false);
		// Deactivating first makes the object go through disable and enable even if it was still
		// shown from an earlier purchase.
		_shengji[roleIndex].SetActive(true);
///刷新	
		wlw.InitWLWData(Player.GetInstance().GengHuanID);
		
		GameObject.Find("LiBao").transform.Find("LiBao14").gameObject.SetActive(false);
		
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		// SetCloset reads the roleIndex field one second later, so a second purchase inside that
		// second makes it hide the newer index.
		Invoke("SetCloset",1f);
		if(!Player.GetInstance()._danji)
		{
			SetUmeng(20);
			Umeng.Analytics.Event("ok014");
		}
	}
	void SetCloset()
	{
		
		_shengji[roleIndex].SetActive(false);
		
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
