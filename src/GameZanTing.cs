/*
 * Drives the pause menu. OpenZanting stops time and shows ui, and OnJiXuGame hides it and resumes.
 * OnBackGame resumes, reports the level as failed and leaves for MainUI. Each path keeps
 * Time.timeScale, pIsGamePause and the SystemCaller pause events in step.
 */
using UnityEngine;

public class GameZanTing : MonoBehaviour
{
    public GameObject ui;

	
	public void OnBackGame()
    {
        SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "resume", "1");
        SingletonNoMono<SystemCaller>.Instance.ResumeGame();
        SingletonNoMono<SystemCaller>.Instance.FailLevel(Player.GetInstance().GuankaID.ToString());

        // The scene load is only requested here; the lines after it still run in this call,
        // restoring time, music, gold and saved data.
        Application.LoadLevel("MainUI");
        Time.timeScale = 1;
        Player.GetInstance().gameMusic = true;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
		Player.GetInstance().Savedata();
        Player.GetInstance().pIsGamePause = false;
    }
    public void OnJiXuGame()
    {
        ui.SetActive(false);
        Time.timeScale = 1;
        Player.GetInstance().pIsGamePause = false;
        SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "resume", "1");
        SingletonNoMono<SystemCaller>.Instance.ResumeGame();
    }

    public void OpenZanting()
    {
        // Pausing is refused while Xinshou is false, and nothing changes.
        if (!Player.GetInstance().Xinshou)
        {
            return;
        }
        ui.SetActive(true);
        Time.timeScale = 0;
        Player.GetInstance().pIsGamePause = true;
        SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "pause", "1");
        SingletonNoMono<SystemCaller>.Instance.PauseGame();
    }
}
