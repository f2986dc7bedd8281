/*
 * Close handlers for the pack panels: each hides _object and some also decide where the game goes
 * next. Scene routing reads GuankaID, UpGuankaID, GameUIlibaokey and libao_D from Player, and
 * reloads levels by a name that GetGuankaName looks up. The three OnLibaoNClose handlers call
 * TaoZhuang with 2, 3 or 4 before hiding the panel when MainScenetaozhuang is set.
 */
using UnityEngine;

public class LibaoClose : MonoBehaviour {
	
	public GameObject _object;
	public void OnClick()
	{
		_object.SetActive(false);
	}
	

	public void OnGameLibao10Close()
	{
		_object.SetActive(false);
		// This resets the game's time scale to normal speed when the panel closes.
		Time.timeScale = 1.0f;
	}
	
	public void OnGameLibao7SceneClose()
	{
		print("1");
		
		// For GuankaID 2, a set libao_D opens LiBao9 before GameUIlibaokey is checked. Otherwise
		// key 4 or 6 goes to MainUI and key 5 reloads the level. For other levels only keys 4 and
		// 5 act, and key 6 just closes the panel.
		if(Player.GetInstance().GuankaID == 2)
		{
			if(Player.GetInstance().libao_D)
			{
				GameObject.Find("LiBao").transform.Find("LiBao9").gameObject.SetActive(true);
			}
			else if(Player.GetInstance().GameUIlibaokey == 4)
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
				Application.LoadLevel("MainUI"); 
			}
			
		}
		else if(Player.GetInstance().GameUIlibaokey == 4)
		{
			Application.LoadLevel("MainUI"); 
		}
		else if(Player.GetInstance().GameUIlibaokey == 5)
		{
			string name = GetGuankaName(Player.GetInstance().GuankaID);
			Application.LoadLevel(name);
		}			
		
		
		
		// The panel is hidden even when a scene load was requested above.
		_object.SetActive(false);
		
	}
	
	public void OnGameLibao9SceneClose()
	{
		
		// GameUIlibaokey 1 and 6 go to MainUI, and every other value reloads the level that
		// GuankaID names.
		_object.SetActive(false);
		
		if(Player.GetInstance().GameUIlibaokey == 1)
		{
			Application.LoadLevel("MainUI");
		}
		else if(Player.GetInstance().GameUIlibaokey == 2)
		{
			string	name = GetGuankaName(Player.GetInstance().GuankaID);
			Application.LoadLevel(name);
		}
		else if(Player.GetInstance().GameUIlibaokey == 6)
		{
			Application.LoadLevel("MainUI"); 
		}
		else
		{
			string name = GetGuankaName(Player.GetInstance().GuankaID);
			Application.LoadLevel(name);
		}

		
	}
	
	
	
	
	public void OnLiBao7GuanKaSceneClose()
	{

		_object.SetActive(false);
		// SetGuankaID and loadingname are both set before the Loading scene starts, so it loads
		// the UpGuankaID level.
		Player.GetInstance().SetGuankaID(Player.GetInstance().UpGuankaID);
		
		string name = GetGuankaName(Player.GetInstance().UpGuankaID);
		Player.GetInstance().loadingname = name;
		Application.LoadLevel("Loading");


	}
	/// <summary>
	/// Scans guankadate indices 0 to 98, and the last entry whose id matches gives the name. If
	/// none match it returns an empty string, and fewer than 99 entries throw.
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
	
	//==========================================================================
	public void OnLibao3Close()
	{
		if(Player.GetInstance().MainScenetaozhuang)
		{
			GameObject.Find("InitUI").GetComponent<InitMain>().TaoZhuang(2);
		}
		_object.SetActive(false);
	}
	
	public void OnLibao4Close()
	{
		if(Player.GetInstance().MainScenetaozhuang)
		{
			GameObject.Find("InitUI").GetComponent<InitMain>().TaoZhuang(3);
		}
		_object.SetActive(false);
	}
	
	public void OnLibao5Close()
	{
		if(Player.GetInstance().MainScenetaozhuang)
		{
			GameObject.Find("InitUI").GetComponent<InitMain>().TaoZhuang(4);
		}
		_object.SetActive(false);
	}
}
