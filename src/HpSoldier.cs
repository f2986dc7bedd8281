using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A unit's hp and shield bars over its head and the damage numbers shown on it.
/// </summary>
public class HpSoldier : MonoBehaviour
{
    public GameObject hpObject;
    public Image hpImage;
    public Image hudunImage;
    public Text harmText;
    //主角血量过低的提示
    public GameObject pingxue;

    private Soldier soldier;

    private Soldier GetSoldier()
    {
        if (soldier == null)
        {
            soldier = GetComponent<Soldier>();
        }
        return soldier;
    }

    public void SetShow(bool or)
    {
        hpObject.SetActive(or);
    }

    public void SetHpScale()
    {
        hpImage.fillAmount = (float)GetSoldier().life / GetSoldier().MaxLife;
    }

    public void SetHuDunScale()
    {
        hudunImage.fillAmount = (float)GetSoldier().HuDun / GetSoldier().MaxHuDun;
    }

    /// <summary>
    /// The warning shows while the hero's life is below 30% of its maximum.
    /// </summary>
    public void PanDuanPingXue()
    {
        pingxue.SetActive(GetSoldier().life < GetSoldier().MaxLife * 0.3f);
    }

    public void SetHarm(int harm)
    {
        ShowText("-" + harm, Color.white);
    }

    public void SetHarmBaoJi(int harm)
    {
        ShowText("暴击-" + harm, Color.yellow);
    }

    public void SetHarmShanbi()
    {
        ShowText("闪避", Color.white);
    }

    public void SetHarmPlayer(int harm)
    {
        ShowText("-" + harm, Color.red);
    }

    public void SetSkillHarm(int harm)
    {
        ShowText("-" + harm, Color.yellow);
    }

    public void SetSkillBaoji(int harm)
    {
        ShowText("暴击-" + harm, Color.red);
    }

    // Switching the text off and on restarts its animation when a number is already showing.
    private void ShowText(string str, Color color)
    {
        harmText.text = str;
        harmText.color = color;
        harmText.gameObject.SetActive(false);
        harmText.gameObject.SetActive(true);
    }
}
