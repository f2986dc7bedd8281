/*
 * Activates and deactivates this object. OpenXinshou shows the JieShao child only while the
 * player's isxinshouShezhi flag is set, then clears that flag. BackGame quits the application when
 * _danji is set and otherwise calls exitGame on the current Android activity.
 */
using UnityEngine;

public class OnSheZhi : MonoBehaviour
{
	/// <summary>
	/// 一般打开
	/// </summary>
	public void Open()
	{
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// 新手打开
	/// </summary>
	public void OpenXinshou()
	{
		this.gameObject.SetActive(true);
		Player player=Player.GetInstance();
		
		if(player.isxinshouShezhi)
		{
			this.gameObject.transform.Find("JieShao").gameObject.SetActive(true);
			// Clearing the flag means every later OpenXinshou hides JieShao.
			player.isxinshouShezhi=false;
		}
		else
		{
			this.gameObject.transform.Find("JieShao").gameObject.SetActive(false);
		}

	}

	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void BackGame()
	{
		if(Player.GetInstance()._danji)
		{
			Application.Quit();
		}
		else
		{
			using(AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo=jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("exitGame");
					
				}
			}
		}

	}
}
