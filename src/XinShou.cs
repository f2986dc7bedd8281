/*
 * Starts the game through the scene's BattleManager, then hides this object.
 */
using UnityEngine;

public class XinShou : MonoBehaviour {
	public XinShou() {

	}
	public void OnXinShou()
	{
		// GameObject.Find looks only at active objects and must match this exact name.
		GameObject managerObject = GameObject.Find("BattleManger");
		BattleManager manager = managerObject.GetComponent<BattleManager>();
		manager.KaishiGame();
		this.gameObject.SetActive(false);
	}
}
