/*
 * Grants the starter gift: ten levels' worth of experience to the selected role, a panel refresh,
 * then hides the gift and shows a success prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class XinShou_Libao : MonoBehaviour
{
    public UpDataWLW wlw;
    public GameObject _shengji;

    public void OnLibao_Xinshou()
    {
        // Turning the effect off and on again restarts it, even if it was already active.
        _shengji.SetActive(false);
        _shengji.SetActive(true);
        Player.GetInstance().AddWLWExpLv_10(Player.GetInstance().GengHuanID - 1001);
        wlw.InitWLWData(Player.GetInstance().GengHuanID);
        GameObject.Find("LiBao").transform.Find("LiBao_XinShou").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("领取成功");
        // The effect is hidden again after one second.
        Invoke("SetCloset", 1f);
    }


    private void SetCloset()
    {
        _shengji.SetActive(false);
    }
}
