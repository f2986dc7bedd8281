/*
 * OutScenes opens the Loading scene and names MainUI as the scene that Loading should load next.
 */
using UnityEngine;

public class KaiShiGame : MonoBehaviour {

    public void OutScenes()
    {
        StartGame();
    }

    void StartGame()  //开始游戏
    {
        Application.LoadLevel("Loading");
        Player.GetInstance().loadingname = "MainUI";
    }
}
