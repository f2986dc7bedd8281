using UnityEngine;

/// <summary>
/// On the hero: the victory, once per battle (IsGameJiangli, set again by BattleManager). The level
/// is cleared and the next one unlocked and made current (AgainGame.Again replays GuankaID - 1), the
/// player and the hero gain the level's experience, the level's rewards are granted, the host is
/// told, and the win panel under "Gameui" shows.
/// </summary>
public class WinGame : MonoBehaviour
{
    public void WinGames()
    {
        Player p = Player.GetInstance();
        if (!p.IsGameJiangli)
        {
            return;
        }
        p.IsGameJiangli = false;

        int id = p.GuankaID;
        p.SetGuanKaType(id);

        // XiaoExp for each monster killed before this last kill, BossExp for the boss.
        MonsterDate date = p.monsterdate[id - 1];
        int exp = date.XiaoExp * BattleManager.GetInstance().KillMonsterCount + date.BossExp;
        p.MoniExp += exp;
        p.AddExp(exp);
        p.AddWLWExp(p.player_roleID - 1001, exp);

        GuankaDiaoluo guanka = p.guankadate[id - 1];
        AddJiangli(guanka.jiangli1, guanka.jiangli1Num);
        AddJiangli(guanka.jiangli2, guanka.jiangli2Num);
        AddJiangli(guanka.jiangli3, guanka.jiangli3Num);

        p.GuankaID = id + 1;
        p.IsVictory_Flag = true;
        p.Savedata();
        SingletonNoMono<SystemCaller>.Instance.FinishLevel(id.ToString());

        InfoGameDate.Instance.UpUIGold();
        InfoGameDate.Instance.UpUIJingYan();
        InfoGameDate.Instance.UpUIZuan();
        GameObject.Find("Gameui").transform.Find("Win").gameObject.SetActive(true);
    }

    // 500002 is gold and 500003 diamonds, as in the achievement rewards; anything else is an item.
    private void AddJiangli(int itemId, int num)
    {
        Player p = Player.GetInstance();
        if (itemId == 500002)
        {
            p.AddGold(num);
        }
        else if (itemId == 500003)
        {
            p.AddZuan(num);
        }
        else if (itemId != 0)
        {
            p.AddItem(itemId, num);
        }
    }
}
