/*
 * SetScale shows or hides a role's model, UI and shadow together, and SetChuChang toggles the
 * ChuChangTeXiao effect.
 */
using UnityEngine;

public class RoleScale : MonoBehaviour {

    public GameObject role;
    public GameObject UI;
    public GameObject yinying;

    public GameObject ChuChangTeXiao;
    public GameObject RuChang;
    public GameObject ChuChang;
    public void SetScale(bool or) {
        
        role.SetActive(or);
        UI.SetActive(or);
        yinying.SetActive(or);
    }



    public void SetChuChang(bool or) {

        ChuChangTeXiao.SetActive(or);
    }

    public void SetRoleChuChang(bool or) {

    }

    public void SetRuChang(bool or) {}




}
