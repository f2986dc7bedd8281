/*
 * OnDead switches the object to its death look by turning on the texiao effect and hiding the
 * model, weapon, shadow, health bar, attack object and UI, while SetUIScale toggles only the UI.
 */
using UnityEngine;

public class MostDead : MonoBehaviour {

    public GameObject most;
    public GameObject hp; 
    public GameObject texiao;
    public GameObject wuqi;
    public GameObject yinying;
    public GameObject UI;
    public GameObject atk;
	
    public void OnDead() {

        texiao.SetActive(true); 
        yinying.SetActive(false);
		wuqi.SetActive(false);
        most.SetActive(false);
        hp.SetActive(false);
        UI.SetActive(false);
        atk.SetActive(false);
    }


    public void SetUIScale(bool or) {

        UI.SetActive(or);

    }
	
}
