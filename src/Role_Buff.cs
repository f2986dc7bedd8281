using UnityEngine;

/// <summary>
/// On the hero: the effects that show which buffs are on it.
/// </summary>
public class Role_Buff : MonoBehaviour
{
    public GameObject zhengshang;
    public GameObject zhenggong;
    public GameObject hudun;
    public GameObject wudi;

    public void SetZhengShang(bool or)
    {
        zhengshang.SetActive(or);
    }

    public void SetZhengGong(bool or)
    {
        zhenggong.SetActive(or);
    }

    public void SetHuDun(bool or)
    {
        hudun.SetActive(or);
    }

    public void SetWuDi(bool or)
    {
        wudi.SetActive(or);
    }
}
