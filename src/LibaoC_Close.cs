/*
 * Close handlers for two offer panels: closing panel10 switches to panel9 when Player.libao_D is
 * set, and otherwise each path goes through Loading into MainUI.
 */
using UnityEngine;

public class LibaoC_Close : MonoBehaviour {
    public GameObject panel9;
    public GameObject panel10;

    public void Libao10Close()
    {
        if (Player.GetInstance().libao_D)
        {

            panel9.SetActive(true);
            panel10.SetActive(false);
        }
        else
        {
            Application.LoadLevel("Loading");
            Player.GetInstance().loadingname = "MainUI";

        }

    }

    public void Libao9Close()
    {
        panel9.SetActive(false);
        Application.LoadLevel("Loading");
        Player.GetInstance().loadingname = "MainUI";
    }
}
