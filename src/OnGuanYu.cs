/*
 * Setters that copy received strings into four Text fields, plus IsGuanyuShow, which hides guanyu
 * only on the exact string "false" and otherwise leaves it as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnGuanYu : MonoBehaviour {
    public Text name;
    public Text banben;
    public Text dianhua;
    public Text gongsi;
    public GameObject guanyu;

    public void IsName(string str)
    {
        name.text = str;


    }

    public void IsBanben(string str)
    {
        banben.text = str;


    }

    public void IsNumber(string str)
    {
        dianhua.text = str;

    }

    public void IsGongsi(string str)
    {
        gongsi.text = str;

    }

    public void IsGuanyuShow(string str)
    {
        if (str=="false")
        {
            guanyu.SetActive(false);
        }
        

    }
}
