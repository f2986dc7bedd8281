/*
 * BuyRole and BuyRole2 activate the libao entry at GengHuanID or NewQieHuanID minus 1002, so 1003
 * activates libao[1]. SetChuZhan applies GengHuanID to the player and to wlw.
 */
using UnityEngine;

public class Role_TypeButton : MonoBehaviour {

	public UpDataWLW wlw;

	public GameObject[] libao;

	public void BuyRole()
	{
		Player player=Player.GetInstance();
		int _index =player.GengHuanID-1002;
		
		libao[_index].SetActive(true);

	}
	
	public void  BuyRole2()
	{
		Player player=Player.GetInstance();
		int _index =player.NewQieHuanID-1002;
		
		libao[_index].SetActive(true);
	}

	public void  SetChuZhan()
	{
		Player player=Player.GetInstance();
		player.SetRoleID(player.GengHuanID);
		wlw.InitWLWData(player.GengHuanID);
	}
}
