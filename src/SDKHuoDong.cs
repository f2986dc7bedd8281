/*
 * Reward handlers that parse a count string and add it to the Player: fixed item IDs in
 * HuoDongItem1 to 4, AddGold2 in 5 and AddZuan in 6. IsHuoDongShow hides huodong only on "false".
 */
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
        // int.Parse throws on non-numeric or out-of-range text, so nothing is added; for example,
        // "12" adds 12.
        Player.GetInstance().AddItem(500006, int.Parse(str));


    }

    public void HuoDongItem2(string str)
    {
        Player.GetInstance().AddItem(500022, int.Parse(str));
    }

    public void HuoDongItem3(string str)
    {
        Player.GetInstance().AddItem(500025, int.Parse(str));
    }
    public void HuoDongItem4(string str)
    {
        Player.GetInstance().AddItem(500029, int.Parse(str));
    }
    public void HuoDongItem5(string str)

    {
        Player.GetInstance().AddGold2(int.Parse(str));
    }
    public void HuoDongItem6(string str)
    {
        Player.GetInstance().AddZuan(int.Parse(str));
    }


}
