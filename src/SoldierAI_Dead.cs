/*
 * Handles a soldier's death. Dead first hides the buff effect. When the soldier's enemy is tagged
 * Player, it records a kill, plays a sound and checks whether monsters, the spawn list and bosses
 * are all exhausted, to win or to advance. It then schedules removal one second later. Otherwise
 * it signals a loss. Dispare removes the object from aoi and destroys it.
 */
using UnityEngine;
using System.Collections;

public class SoldierAI_Dead : SoldierAI 
{
    public void Dead()
    {
        gameObject.GetComponent<Soldier>().BuffEffectHide();
        BattleEntity ent = soldier.Enemy;
        // With no enemy set, only the buff effect is hidden, and the object is neither removed nor
        // destroyed.
        if (ent == null)
            return;
        GameObject musicObject = GameObject.Find("Music2");
        Music2 music = musicObject.GetComponent<Music2>();

        if (ent.tag == "Player")
        {
            AchievementStatic.instance.Set(AchievementNamespace.AchievementType.KillMonsterNum, 1);
            music.SetMusic(4);
            // A win needs no live monsters, an empty spawn list and no bosses; with the monsters
            // gone but the list not empty, RefreshMonsters2 runs instead.
            if (BattleManager.GetInstance().getMonsters().Count == 0)
            {
                if (BattleManager.GetInstance().GetlistCount() == 0)
                {
                    if (BattleManager.GetInstance().GetBossCount() == 0)
                    {
                        ArrayList players = BattleManager.GetInstance().getPlayer();
                        GameObject hero = players[0] as GameObject;
                        hero.GetComponent<WinGame>().WinGames();
                    }
                    else if (Player.GetInstance().Boss_ShuaXin)
                    {
                        if (Player.GetInstance().Xinshou)
                        {
                            GameObject _ui = GameObject.Find("UI");
                            BossTishi _boss = _ui.GetComponent<BossTishi>();
                            _boss.SetBossTishi();
                            Player.GetInstance().Boss_ShuaXin = false;
                        }
                        else if (Player.GetInstance().Xinshou_key == 4)
                        {
                            GameObject hero = BattleManager.GetInstance().getPlayer()[0] as GameObject;
                            RoleAnimation _roleAni = hero.GetComponent<RoleAnimation>();
                            _roleAni.ForceDo("Idle");
                            Player.GetInstance().Xinshou_key = 5;
                            GameObject xinshouObject = GameObject.Find("XinShou");
                            XinShou_LvUp _Lvup = xinshouObject.GetComponent<XinShou_LvUp>();
                            _Lvup.OnXinshou5();
                            Player.GetInstance().Boss_ShuaXin = false;
                        }
                    }
                }
                else 
                {
                    BattleManager.GetInstance().RefreshMonsters2();
                }
            }
            Invoke("Dispare", 1.0f);
            BattleManager.GetInstance().KillMonsterCount++;
        }
        else
		{
            lose.OnLoseGmae();
        }
    }

    /// <summary>
    /// Notifies most, drops gold at this soldier's position and unregisters the soldier with
    /// BattleManager.
    /// </summary>
    public void SetRemObject() 
    {
        most.OnDead();
        gold.OnGoldDown(gameObject.transform);
        BattleManager.GetInstance().RemoveSoldier(soldier);
    }

    void Dispare()
    {
        aoi.RemoveEntity(gameObject);
        Destroy(gameObject);
    }

    public override void StopThinking()
    {
    }
}
