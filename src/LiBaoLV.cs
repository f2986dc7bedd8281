/*
 * Both buttons call GiftClickSingle with 15. Its callback reloads WLW data for GengHuanID and
 * shows a notice, and if a PDRolePanel is created, switches pXinshou3 off and pXinshou4 on.
 */
using UnityEngine;

public class LiBaoLV : MonoBehaviour {

    public GameObject libao;
    public GameObject xinshou3;
    static System.Action<bool> br= null;

    public void OnLv()
    {
        Display();
    }

    /// <summary>
    /// Differs from OnLv only by hiding xinshou3 first.
    /// </summary>
    public void OnL2()
    {
        xinshou3.SetActive(false); 
        Display();
    }

    void Display()
    {
        UIManager.Instance.GiftClickSingle(15, (flag) =>
        {
            UpDataWLW.Instance.InitWLWData(Player.GetInstance().GengHuanID);//更换为新的WLW对象
            GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("领取成功");
            
            PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
            if(panel != null)
            {
                panel.pXinshou3.SetActive(false);
                panel.pXinshou4.SetActive(true);
            }
        });
    }
}
