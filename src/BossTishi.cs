/*
 * Shows a boss warning. It notifies the battle manager and freezes the first player: its canvas is
 * hidden, Idle is forced and its AI is stopped. The image then grows to full size over 0.3 s and
 * shakes for 3 s.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BossTishi : MonoBehaviour {

    public Image image;

	void Start () {
		
	}
    public void SetBossTishi()
    {
        BattleManager manager = BattleManager.GetInstance();
        manager.InfoBossMonster();
        ArrayList players = manager.getPlayer();
        GameObject player = players[0] as GameObject;
        player.transform.Find("Canvas").gameObject.SetActive(false);
        player.GetComponent<RoleAnimation>().ForceDo("Idle", true);
        SoldierAI_Controller controller = player.GetComponent<SoldierAI_Controller>();
        controller.StopAI();
        Tweener scale = image.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
        scale.onComplete = delegate ()
        {
            Tweener shake = image.transform.DOShakePosition(3, new Vector3(10, 5, 5), 10, 90);
            shake.onComplete = delegate ()
            {
                // Scale zero hides the image until the next call; the player's canvas and AI
                // return only after both tweens finish.
                image.transform.localScale = Vector3.zero;
                player.transform.Find("Canvas").gameObject.SetActive(true);
                controller.RunAI();
            };
        };
    }
}
