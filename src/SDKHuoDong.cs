using UnityEngine;

public class SDKHuoDong : MonoBehaviour
{
    public GameObject huodong;

    public void IsHuoDongShow(string str)
    {
        if (str == "false")

        {
            huodong.SetActive(false);

        }

    }

    public void HuoDongItem1(string str)
    {
        int a = int.Parse(str);
        Player.GetInstance().AddItem(500006, a);


    }

    public void HuoDongItem2(string str)
    {
        int a = int.Parse(str);
        Player.GetInstance().AddItem(500022, a);
    }

    public void HuoDongItem3(string str)
    {
        int a = int.Parse(str);
        Player.GetInstance().AddItem(500025, a);
    }
    public void HuoDongItem4(string str)
    {
        int a = int.Parse(str);
        Player.GetInstance().AddItem(500029, a);
    }
    public void HuoDongItem5(string str)

    {
        int a = int.Parse(str);
        Player.GetInstance().AddGold2(a);
    }
    public void HuoDongItem6(string str)
    {
        int a = int.Parse(str);
        Player.GetInstance().AddZuan(a);
    }


}
