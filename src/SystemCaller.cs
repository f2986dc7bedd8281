/*
 * Wraps calls from the game into the Android host activity, an order-list class and an analytics
 * class through Unity's Java bridge, and turns each result into a plain int, string or float. The
 * constructor looks up the three Java handles once; every later method reads them, and any failure
 * leaves the method's preset default as the result. Many int queries then pass through
 * PublishMentGame, which can force a fixed answer. ShowTip_Function also reads the SetBuyInfo_Use
 * and PayButton_Click state, which PackageBuy_Click and outside code set. Exit goes QuitGame →
 * ShowQuitPanel → AndroidExit, and then either to a native quit or to a Unity confirm dialog.
 */
using System;
using UnityEngine;

public class SystemCaller : SingletonNoMono<SystemCaller>
{
	/// <summary>
	/// Class handle for the Unity player, kept only so the constructor can read its currentActivity
	/// field into mJavaObject.
	/// </summary>
	private AndroidJavaClass mJavaClass;

	private AndroidJavaObject mJavaObject;

	private AndroidJavaClass mOrderListClass;

	private AndroidJavaClass mUmengClass;

	/// <summary>
	/// Step of the ShowTip_Function override: 0 leaves the native answer alone, 1 waits for a
	/// PackageBuy_Click, and 2 always answers 1. Set from outside, except the move from 1 to 2.
	/// </summary>
	public int SetBuyInfo_Use;

	public bool PayButton_Click;

	/// <summary>
	/// Any error here (for example, running off Android) is swallowed, so the handles that were not
	/// yet set stay null and each wrapper falls back to its default.
	/// </summary>
	public SystemCaller()
	{
		try
		{
			this.mJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			this.mJavaObject = this.mJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			this.mOrderListClass = new AndroidJavaClass("com.Unity.Purchase.OrderItemMap");
			this.mUmengClass = new AndroidJavaClass("com.Funny.UMeng_SDK");
		}
		catch
		{
		}
	}

	/// <summary>
	/// Always 0 here, which makes PublishMentGame return 1.
	/// </summary>
	public int BTOffice()
	{
		return 0;
	}

	public int V_Image_Function()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("V_Image", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Returns 0 only when BTOffice returns 1. Callers then replace the native answer with a fixed
	/// value: 1 for Buy_Function and ShowTip_Function, and 0 for the rest.
	/// </summary>
	public int PublishMentGame()
	{
		int result = 1;
		if (this.BTOffice() == 1)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Same pattern as most int queries: the default comes first, the native call may replace it,
	/// and the PublishMentGame check has the last word.
	/// </summary>
	public int OSneeds_Function()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("OSneeds", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Hands one order entry to the static SetOrderUnit, in the argument order given. prices is
	/// boxed as a long, so the Java side needs a long parameter there.
	/// </summary>
	public void SetupOrderList(int orderType, string orderName, string desc, string orderNum, long prices)
	{
		try
		{
			if (this.mOrderListClass != null)
			{
				this.mOrderListClass.CallStatic("SetOrderUnit", new object[]
				{
					orderType,
					orderName,
					desc,
					orderNum,
					prices
				});
			}
		}
		catch
		{
		}
	}

	public void OrderItem(int action)
	{
		try
		{
			if (this.mJavaObject != null)
			{
				this.mJavaObject.Call("Order", new object[]
				{
					action
				});
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Defaults to 1 when there is no activity or the call throws, unlike most queries here, which
	/// default to 0.
	/// </summary>
	public int Buy_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("Buy", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// There is no null check on mJavaObject. A null handle throws inside the try, the catch
	/// swallows it, and the result stays 0.
	/// </summary>
	public int ShowTipHD_Function()
	{
		int result = 0;
		try
		{
			result = this.mJavaObject.Call<int>("ShowTipHD", new object[0]);
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int ScreenControl()
	{
		int result = 0;
		try
		{
			result = this.mJavaObject.Call<int>("ScreenControl", new object[0]);
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Only sets the flag. It takes effect the next time ShowTip_Function runs while SetBuyInfo_Use
	/// is 1.
	/// </summary>
	public void PackageBuy_Click()
	{
		this.PayButton_Click = true;
	}

	/// <summary>
	/// Native answer 0 is reworked by SetBuyInfo_Use. Example: with the step at 1 and
	/// PayButton_Click true, the result becomes 1, the step moves to 2 and the flag clears. Every
	/// later 0 then also returns 1. A non-zero native answer is passed through unchanged.
	/// </summary>
	public int ShowTip_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("ShowTip", new object[0]);
			}
		}
		catch
		{
		}
		if (result == 0)
		{
			switch (this.SetBuyInfo_Use)
			{
			case 0:
				break;
			case 1:
				if (this.PayButton_Click)
				{
					this.SetBuyInfo_Use = 2;
					this.PayButton_Click = false;
					result = 1;
				}
				break;
			case 2:
				result = 1;
				break;
			default:
				break;
			}
		}
		if (this.PublishMentGame() == 0)
		{
			result = 1;
		}
		return result;
	}

	public int WeixinShop_Function()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("showWeixinShop", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// This method and the analytics wrappers below each make one static call on mUmengClass and
	/// pass their arguments through in order. They do nothing if that class handle is null and drop
	/// any exception.
	/// </summary>
	public void StartGuide()
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("StartGuide", new object[0]);
			}
		}
		catch
		{
		}
	}

	public void EndGuide()
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("EndGuide", new object[0]);
			}
		}
		catch
		{
		}
	}

	public void StartLevel(string level)
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("StartLevel", new object[]
				{
					level
				});
			}
		}
		catch
		{
		}
	}

	public void FinishLevel(string level)
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("FinishLevel", new object[]
				{
					level
				});
			}
		}
		catch
		{
		}
	}

	public void FailLevel(string level)
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("FailLevel", new object[]
				{
					level
				});
			}
		}
		catch
		{
		}
	}

	public void PauseGame()
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("PauseGame", new object[0]);
			}
		}
		catch
		{
		}
	}

	public void ResumeGame()
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("ResumeGame", new object[0]);
			}
		}
		catch
		{
		}
	}

	public void PayMent(string money, int source)
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("PayMent", new object[]
				{
					money,
					source
				});
			}
		}
		catch
		{
		}
	}

	public void OnEvent(string eventname, string key, string value)
	{
		try
		{
			if (this.mUmengClass != null)
			{
				this.mUmengClass.CallStatic("OnEvent", new object[]
				{
					eventname,
					key,
					value
				});
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Defaults to 1, but returns 0 whenever PublishMentGame is 0.
	/// </summary>
	public int TouShu_Ctl()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("TouShu", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public string TouShuPhoneNumber()
	{
		string result = string.Empty;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<string>("TouShuPhoneNumber", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public string TouShuQQNumber()
	{
		string result = string.Empty;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<string>("TouShuQQNumber", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public string TouShuQQEmail()
	{
		string result = "service@support.example";
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<string>("TouShuQQEmail", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Asks for the phone number first. An empty string, which is also what a missing activity or a
	/// failed call yields, returns 0 without asking the native UI.
	/// </summary>
	public int TouShuPhoneUI_Show()
	{
		int result = 0;
		if (!this.TouShuPhoneNumber().Equals(string.Empty))
		{
			try
			{
				if (this.mJavaObject != null)
				{
					result = this.mJavaObject.Call<int>("TouShuPhoneUI", new object[0]);
				}
			}
			catch
			{
			}
		}
		return result;
	}

	/// <summary>
	/// Same gate as TouShuPhoneUI_Show, keyed on the result of TouShuQQNumber.
	/// </summary>
	public int TouShuQQUI_Show()
	{
		int result = 0;
		if (!this.TouShuQQNumber().Equals(string.Empty))
		{
			try
			{
				if (this.mJavaObject != null)
				{
					result = this.mJavaObject.Call<int>("TouShuQQUI", new object[0]);
				}
			}
			catch
			{
			}
		}
		return result;
	}

	/// <summary>
	/// No null check; a null handle throws, is caught, and the result stays at the default of 1.
	/// </summary>
	public int NewHand_Function()
	{
		int result = 1;
		try
		{
			result = this.mJavaObject.Call<int>("NewHand", new object[0]);
		}
		catch
		{
		}
		return result;
	}

	public int LimitGift_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("LimitTimeGift", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public int MoreGame_Function()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("MoreGame", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public int MoreGameStart_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("MoreGameStart", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public int EAni_Function()
	{
		int result = 1;
		try
		{
			result = this.mJavaObject.Call<int>("EAni", new object[0]);
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// The preset string is returned when there is no activity or the call fails.
	/// </summary>
	public string AboutInfo()
	{
		string result = "游戏版本: 1.0.0";
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<string>("AboutInfo", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public string StateMent_Function()
	{
		string result = string.Empty;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<string>("StateMent", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// This method and the other Drop queries default to 1 and are forced to 0 when PublishMentGame
	/// is 0. DropExit_Function skips the null check and relies on the catch.
	/// </summary>
	public int DropA_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropA", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropB_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropB", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropC_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropC", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropD_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropD", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropE_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropE", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropFree_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("DropFree", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int DropExit_Function()
	{
		int result = 1;
		try
		{
			result = this.mJavaObject.Call<int>("DropExit", new object[0]);
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int GameAct_Function()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("GameAct", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public int GameActStart_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("GameActStart", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public int GameInSideAct_Function()
	{
		int result = 1;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("GameInSideAct", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Falls back to 1.5 when the native value cannot be read, and is not subject to
	/// PublishMentGame.
	/// </summary>
	public float PackageDelayTime()
	{
		float result = 1.5f;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<float>("PackageDelayTime", new object[0]);
			}
		}
		catch
		{
		}
		return result;
	}

	public int PackageType()
	{
		int result = 0;
		try
		{
			if (this.mJavaObject != null)
			{
				result = this.mJavaObject.Call<int>("PackageType", new object[0]);
			}
		}
		catch
		{
		}
		if (this.PublishMentGame() == 0)
		{
			result = 0;
		}
		return result;
	}

	public void QuitGame()
	{
		this.ShowQuitPanel();
	}

	/// <summary>
	/// Returns early while a PDTipPanel is already showing, so repeated back presses never stack
	/// exit prompts. It only proceeds in the MainUI scene; in any other scene the request is
	/// ignored.
	/// </summary>
	private void ShowQuitPanel()
	{
		PDTipPanel tipPanel = UIManager.Instance.GetUIManagerPanel<PDTipPanel>("PDTipPanel");
		if (tipPanel.pIsShow)
		{
			return;
		}
		if (Application.loadedLevelName == "MainUI")
		{
			this.AndroidExit();
		}
	}

	/// <summary>
	/// Not wrapped in try, so a failing native call reaches the caller. QuitGameCtr 0 opens the
	/// Unity confirm dialog, 1 asks the activity to quit, and any other value does nothing.
	/// </summary>
	public void AndroidExit()
	{
		if (this.mJavaObject != null)
		{
			int quitMode = this.mJavaObject.Call<int>("QuitGameCtr", new object[0]);
			if (quitMode == 0)
			{
				this.UnityExit();
			}
			else if (quitMode == 1)
			{
				this.mJavaObject.Call("QuitGame", new object[0]);
			}
		}
	}

	/// <summary>
	/// Shows a Quit-type tip whose confirm callback ends the app and whose cancel callback takes no
	/// action.
	/// </summary>
	public void UnityExit()
	{
		UIManager.Instance.ShowTip(new PDTipPanel.VoidDelegate(this.UnityExitConfirm), new PDTipPanel.VoidDelegate(this.UnityExitCancel), TipType.Quit, "你真的要离开吗？");
	}

	public void UnityExitConfirm(GameObject go)
	{
		Application.Quit();
	}

	public void UnityExitCancel(GameObject go)
	{
	}

	/// <summary>
	/// This method and PaymentForCancel call without a null check, so they return 0 when the handle
	/// is missing or the call throws.
	/// </summary>
	public int Splash_Control()
	{
		int result = 0;
		try
		{
			result = this.mJavaObject.Call<int>("Splash_Control", new object[0]);
		}
		catch
		{
		}
		return result;
	}

	public int PaymentForCancel()
	{
		int result = 0;
		try
		{
			result = this.mJavaObject.Call<int>("PaymentForCancel", new object[0]);
		}
		catch
		{
		}
		return result;
	}
}
