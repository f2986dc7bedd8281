/*
 * Ends the current battle from result and pause screens and moves to another scene. Again,
 * AgainLose and BackGame clear the monsters and reload a level, while CloseGame and CloseGameWin
 * return to the MainUI scene. Every public path first passes MoniGold to ChengjiuGold. Again,
 * AgainLose and CloseGame then call XinShouDate when Xinshou is false and Savedata otherwise.
 * Level scenes are resolved by GetGuankaName, which maps a GuankaID to a scene name from
 * Player.guankadate.
 */
using UnityEngine;
public class AgainGame : MonoBehaviour
{
    /// <summary>
    /// 继续执行当前关卡
    /// </summary>
    public void Again()
    { 
        BattleManager battle = BattleManager.GetInstance();
        battle.RemoveAllMonster();
        // Resets the time scale to 1 so the reloaded level runs at normal speed even if time was
        // stopped when this was called.
        Time.timeScale = 1;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Player.GetInstance().IsVictory_Flag = false;
        if (!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().XinShouDate();
        }
        else
        {
            Player.GetInstance().Savedata();
            
        }

        // Steps GuankaID back by one before loading, so the level reloaded is the one below the
        // current id: with GuankaID 5, the scene for id 4 is loaded and the stored id stays 4.
        Player.GetInstance().GuankaID--;
        LoadLevel(Player.GetInstance().GuankaID);
    }

    private void LoadLevel(int levelId)
    {
        // Reports the level start with the id as a string before the scene load is requested;
        // BackGames loads its scene without this report.
        string sceneName = GetGuankaName(levelId);
        SingletonNoMono<SystemCaller>.Instance.StartLevel(levelId.ToString());
        Application.LoadLevel(sceneName);
    }

    public void AgainLose()
    {
        BattleManager battle = BattleManager.GetInstance();
        battle.RemoveAllMonster();
        Time.timeScale = 1;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        if (!Player.GetInstance().Xinshou) {
            Player.GetInstance().XinShouDate();
        }
        else
        {
            Player.GetInstance().Savedata();
        }
        LoadLevel(Player.GetInstance().GuankaID);
    }

    public void BackGame()
    {
        BattleManager battle = BattleManager.GetInstance();
        battle.RemoveAllMonster();
        GameObject ui = GameObject.Find("Gameui");
        // Turns on Gameui/Yun/Yun1 and hides the first player object's model, UI and shadow before
        // the delayed reload.
        GameObject yun = ui.transform.Find("Yun").gameObject.transform.Find("Yun1").gameObject;
        yun.SetActive(true);
        GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
        role.GetComponent<RoleScale>().SetScale(false);
        Player.GetInstance().GameBackTexiao = true;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Player.GetInstance().Savedata();
        // Defers the reload by one second through Invoke, which counts scaled time; BackGames
        // reloads GuankaID as it is, without decrementing it.
        Invoke("BackGames", 1);

    }

    private void BackGames()
    {
        Player.GetInstance().IsVictory_Flag = false;
        string gamename = GetGuankaName(Player.GetInstance().GuankaID);
        Application.LoadLevel(gamename);
    }

    public void CloseGame()
    {
        SingletonNoMono<SystemCaller>.Instance.FailLevel(Player.GetInstance().GuankaID.ToString());
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Time.timeScale = 1;
        Player.GetInstance().gameMusic = true;
        if (!Player.GetInstance().Xinshou) {
            Player.GetInstance().XinShouDate();
        }
        else
        {
            Player.GetInstance().Savedata();
        }

        Application.LoadLevel("MainUI");
    }

    public void CloseGameWin()
    {
        Time.timeScale = 1;
        Player.GetInstance().gameMusic = true;
        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Player.GetInstance().IsVictory_Flag = false;
        if (!Player.GetInstance().Xinshou) {
            // Only when Xinshou is false, SetXinShou is called and Xinshou_key is reset to 0
            // before returning to MainUI.
            Player.GetInstance().SetXinShou();
            Player.GetInstance().Xinshou_key = 0;
        }
      
        Application.LoadLevel("MainUI");
    }

    string GetGuankaName(int id)
    {
        Player p = Player.GetInstance();
        string guanka = string.Empty;

        // Scans the first 99 guankadate entries without breaking, so the last entry with a
        // matching id wins; if none matches, the empty string is returned and passed on to the
        // scene load.
        for (int i = 0 ; i <99 ; i ++)

        {
            if (id == p.guankadate[i].id)
            {
                guanka = p.guankadate[i].guankaName;
                
            }
        }

        return guanka;

    }




}
