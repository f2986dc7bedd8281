using UnityEngine;

/// <summary>
/// On the main menu's hero-unlock popup "MainJieSuo": its close buttons and a paid unlock
/// (LiBaoOk_2 to LiBaoOk_5) close it.
/// </summary>
public class CloseJieSuoButton : MonoBehaviour {

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
