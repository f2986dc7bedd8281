/*
 * Handles a level button. When enabled by SetOR, OnGuanka stores this button's level id in
 * Player.UpGuankaID. It then plays the same effect and delayed refresh as CloseYun: the refresh
 * runs at 1.3 s and the effect is hidden at 2.0 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuanKaButton : MonoBehaviour
{

    public int guankaID = 0;
    public bool or = false;


    /// <summary>
    /// 通过关卡
    /// </summary>
    public void OnGuanka()
    {
        // While or is false, the click does nothing at all, including no effect and no id change.
        if (or == false)
            return;
        GameObject UI = GameObject.Find("UI");

        GameObject Tx = UI.transform.Find("Texiao").gameObject;

        Tx.SetActive(true);

        GameObject Di = UI.transform.Find("Di").gameObject;

        Di.SetActive(false);


        // The id is stored before the timers are scheduled, so UpDateUI runs after the new value
        // is in place.
        Player.GetInstance().UpGuankaID = guankaID;

        Invoke("CloseTX", 2.0f);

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

    public void SetID(int id)
    {
        guankaID = id;
    }

    public void SetOR(bool type)
    {
        or = type;
    }

}
