/*
 * Purchase result handlers: the exact string "false" aborts, and any other value grants rewards on
 * the Player, hides the bought LiBao panel and shows a prompt through Tishi's PremptLerp.
 */
using UnityEngine;

public class Libao10_C : MonoBehaviour {
    public void OnLibao9(string str)
    {

        if (str=="false")
        {
            return;
        }
        Player.GetInstance().AddItem(500036, 10);
        Player.GetInstance().AddItem(500037, 10);
        GameObject.Find("LiBao").transform.Find("LiBao9").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
        // Loading.Start reads loadingname only after the new scene has started, so setting it
        // right after the LoadLevel call is still in time.
        Application.LoadLevel("Loading");
        Player.GetInstance().loadingname = "MainUI";
    }
    public void OnLibao10(string str)
    {

        if (str == "false")
        {
            return;
        }
        Player.GetInstance().AddGold2(500000);
        Player.GetInstance().Xinshougoldlibao = true;
        GameObject.Find("LiBao").transform.Find("LiBao10").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
        // When libao_D is set, the LiBao9 offer is shown next instead of leaving for MainUI.
        if (Player.GetInstance().libao_D)
        {
            GameObject.Find("LiBao").transform.Find("LiBao9").gameObject.SetActive(true);
        }
        else
        {
            Application.LoadLevel("Loading");
            Player.GetInstance().loadingname = "MainUI";
        }
    }

}
