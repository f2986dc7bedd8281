/*
 * Plays a transition effect, then refreshes the level view on two timers. OnClose shows "Texiao"
 * and hides "Di" under the "UI" root. The level refresh runs at 1.3 s, while the effect is still
 * showing, and the effect is hidden at 2.0 s.
 */
using UnityEngine;

public class CloseYun : MonoBehaviour
{

    public void OnClose()
    {
        GameObject UI = GameObject.Find("UI");

        // Transform.Find also finds inactive children, so Texiao can be located while it is
        // hidden. GameObject.Find only locates the active "UI" root.
        GameObject Tx = UI.transform.Find("Texiao").gameObject;

        Tx.SetActive(true);

        GameObject Di = UI.transform.Find("Di").gameObject;

        Di.SetActive(false);


        Invoke("CloseTX", 2.0f);

        // The shorter delay means SetGuanka runs 0.7 s before CloseTX hides the effect.
        Invoke("UpDateUI", 1.3f);

    }

    void UpDateUI()
    {
        GameObject initGuanKa = GameObject.Find("InitGuanKa");

        InitGuanKaRole guanKaRole = initGuanKa.GetComponent<InitGuanKaRole>();

        guanKaRole.SetGuanka();
    }

    void CloseTX()
    {
        GameObject UI = GameObject.Find("UI");

        GameObject Tx = UI.transform.Find("Texiao").gameObject;

        Tx.SetActive(false);
    }
}
