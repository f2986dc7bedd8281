/*
 * Per-unit helper: it keeps the level label of a Player-tagged object in sync with Roledata, shows
 * a buff text, exposes the _test anchors, and moves the unit toward HitPosition when Boss_ShuaXin
 * is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class OnTestPosition : MonoBehaviour {

    public GameObject _test;
    public GameObject _test1;

    public Text LV;
    public GameObject buffText;
    public Text buffString;

    public GameObject HitPosition;


    void Start() {
           // Only objects tagged Player show a level at start; roleid 0 to 4 comes from
           // player_roleID minus 1001.
           if(	this.gameObject.tag == "Player" )
           {
               int roleid = Player.GetInstance().player_roleID - 1001;
               LV.text = Player.GetInstance().Roledata[roleid].Role_lv.ToString();
           }
     
    }

    public void  OnUpLv()
    {
        int roleid = Player.GetInstance().player_roleID - 1001;
                LV.text = Player.GetInstance().Roledata[roleid].Role_lv.ToString();
    }

    public void SetBuffText(string str) {

        buffString.text = str;

    }
    public void SetBuff(bool or) {

        buffText.SetActive(or); 

    }

    public GameObject Gettest() {

        return _test;

    

    }

    public GameObject Gettest1() {

        return _test1;
    }


    public void MoveAttack()
    {
        if (Player.GetInstance().Boss_ShuaXin)
        {
     
            // DOMove reads HitPosition's world position once, at start, and reaches it in 0.4 s.
            this.gameObject.transform.DOMove(HitPosition.transform.position, 0.4f);
        }
    }

    public void MoveAttack2()
    {
        if (Player.GetInstance().Boss_ShuaXin)
        {
            ArrayList list = BattleManager.GetInstance().getPlayer();
            GameObject role = list[0] as GameObject;

            // Turns to face the first entry of the player list before moving.
            this.transform.LookAt(role.transform.position);
            this.gameObject.transform.DOMove(HitPosition.transform.position, 0.4f);
        }
    }


    public void SetSkillDistance(float Z) {

        // Each call adds to the current world z, so calls stack: a z of 3 with Z -1.5 gives 1.5.
        _test.transform.position = new Vector3(_test.transform.position.x, _test.transform.position.y, _test.transform.position.z + Z);
    }


}
