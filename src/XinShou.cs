using UnityEngine;

public class XinShou : MonoBehaviour {
	public XinShou() {

	}
	/// <summary>
	/// Hiding runs last, so a missing manager leaves the panel showing.
	/// </summary>
	public void OnXinShou()
	{
		// Looks up by this exact name, including its spelling.
		GameObject sX = GameObject.Find("BattleManger");
		BattleManager sB = sX.GetComponent<BattleManager>();
		sB.KaishiGame();
		this.gameObject.SetActive(false);
	}
}
