/*
 * Starts the chosen level. It copies Player.UpGuankaID into the current level id, resolves the
 * level name, logs a level-select event and loads the "Loading" scene.
 */
using UnityEngine;


public class GoGame : MonoBehaviour
{

    public void OnGame()
    {
        ToGame();
    }

    void ToGame()
    {

        Player player = Player.GetInstance();
        player.SetGuankaID(player.UpGuankaID);
        player.loadingname = GetGuankaName(player.UpGuankaID);

        // 日志交互 -- 开始关卡
        SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "selectlevel", "2");

        Application.LoadLevel("Loading");
    }

    string GetGuankaName(int id)
    {
        Player player = Player.GetInstance();
        string guankaName = string.Empty;
        // Scans a fixed 99 entries of guankadate, and the last matching entry wins. If nothing
        // matches, an empty string is returned.
        for (int i = 0; i < 99; i++)
        {
            if (id == player.guankadate[i].id)
            {
                guankaName = player.guankadate[i].guankaName;
            }
        }
        return guankaName;
    }
}
