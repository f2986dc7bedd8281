/*
 * OutScenes hides the PDMainPanel returned by UIManager when it is not null, then loads the level
 * named by the name field. SetLoading copies LoadingName into the player's loadingname.
 */
using UnityEngine;

public class OutScene :  MonoBehaviour {
	
	public string name;//要离开的关卡名
	
	public string LoadingName;//加载的关卡名
	

	/// <summary>
	/// 离开场景
	/// </summary>
	public void  OutScenes()
	{
		PDMainPanel mainPanel=UIManager.Instance.CreateUIManagerPanel<PDMainPanel>("PDMainPanel");
		if(mainPanel!=null)
		{
			mainPanel.Hide();
		}

		Application.LoadLevel(name);

	}


	/// <summary>
	/// 设置加载关卡名
	/// </summary>
	public void  SetLoading()
	{
		Player.GetInstance().loadingname=LoadingName;
	}



}
