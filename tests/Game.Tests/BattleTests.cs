/*
 * Plays battle scenarios against the game's scripts. Most tests boot a player, set up the battle
 * prefabs, build the scene and advance simulated time with Host.Step, Host.Run, RunUntil or
 * BattleScene.Play until a condition holds or a limit passes. They then check units, HUD text,
 * Time.timeScale, the loaded level and the saved GameData. Player fields such as
 * GuankaCoefficient, the tutorial flags and the dodge and crit odds are set before Build or before
 * a hit, since the expected numbers depend on them. Several tests call game methods directly
 * (HarmMonster, WinGames, OnLoseGmae, the AgainGame buttons) rather than waiting for the fight to
 * reach them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : GameTest
{
    static string HUD(string name)
    {
        // A missing node makes Find return null, and the GetComponent call then throws.
        return GameObject.Find("InitDate/" + name).GetComponent<Text>().text;
    }

    [Fact]
    public void ClearingTheWavesAndTheBossWinsTheLevel()
    {
        Player p = BattleScene.Prefabs(Boot());
        // The coefficient is set before Build. The expected monster stats of 180, 18 and 9 and the
        // boss's 900 max life hold for this value.
        p.GuankaCoefficient = 1.5f;
        BattleManager battle = BattleScene.Build();
        Assert.Equal(1000, BattleScene.Hero(battle).GetComponent<Soldier>().life);

        // Waits up to 1.2 s of simulated time for the first wave of two.
        Assert.True(RunUntil(() => battle.getMonsters().Count == 2, 1.2f));
        Vector3 room = GameObject.Find("R_" + p.Player_Position).transform.position;
        foreach (GameObject monster in battle.getMonsters())
        {
            Soldier s = monster.GetComponent<Soldier>();
            Assert.Equal(new[] { 180, 18, 9 }, new[] { s.life, s.Power, s.Armor });
            Vector3 d = monster.transform.position - room;
            // Each monster must appear between 0.9 and 10.1 units from the player's room on both x
            // and z.
            Assert.InRange(d.x, 0.9f, 10.1f);
            Assert.InRange(d.z, 0.9f, 10.1f);
        }

        // By the time GetBossCount reaches 0 the normal list is empty, so the one monster left
        // must be the boss.
        Assert.True(BattleScene.Play(() => battle.GetBossCount() == 0, 120));
        Assert.Equal(0, battle.GetlistCount());
        Soldier boss = (battle.getMonsters()[0] as GameObject).GetComponent<Soldier>();
        Assert.True(boss.ISBoss);
        Assert.Equal(900, boss.MaxLife);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, GameObject.Find("UI/Boss").transform.localScale);

        Assert.True(BattleScene.Play(() => GameObject.Find("Gameui/Win") != null, 60));
        // Seven kills in all. The gold and diamond shown on the HUD must equal the saved 187 and
        // 1.
        Assert.Equal(7, battle.KillMonsterCount);
        Assert.Equal(77, p.MoniGold);
        Assert.Equal("187", HUD("Gold"));
        Assert.Equal("1", HUD("Zuan"));
        Assert.Equal("2", HUD("Lv"));
        Assert.Equal("38.0%", HUD("ExpText"));
        GameData saved = Saved();
        Assert.True(saved.guanka[0].tongguan);
        Assert.True(saved.guanka[1].suo);
        Assert.Equal(2, saved.GuankaID);
        Assert.Equal(187, saved.gold);
        Assert.Equal(1, saved.zuan);
        // The win must also unlock the second level, move GuankaID to 2 and save the item drop
        // 500004.
        Assert.Equal(new[] { 2, 76, 176 }, new[] { saved.player_lv, saved.player_exp, saved.roledata[0].Role_exp });
        Assert.Equal(500004, saved.itemID[0]);
    }

    [Fact]
    public void TheHerosDeathLosesTheLevel()
    {
        Player p = BattleScene.Prefabs(Boot());
        // At a coefficient of 10 the hero is expected to lose within the limit of 60.
        p.GuankaCoefficient = 10;
        BattleManager battle = BattleScene.Build();

        Assert.True(BattleScene.Play(() => GameObject.Find("Gameui/Lose") != null, 60));
        Assert.True(BattleScene.Hero(battle).GetComponent<Soldier>().life < 1);
        // A loss leaves time stopped, shows no win panel, keeps the level at 1 and saves the first
        // level as not passed.
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(GameObject.Find("Gameui/Win"));
        Assert.Equal(1, p.GuankaID);
        Assert.False(Saved().guanka[0].tongguan);
    }

    [Fact]
    public void TheHeroChasesFromARunningStartAndFollowsAMonsterThatMoves()
    {
        BattleScene.Prefabs(Boot());
        (Resources.Load("Roles/Monsters/1") as GameObject).GetComponent<NavMeshAgent>().speed = 0;
        BattleManager battle = BattleScene.Build();
        Host.Step();
        GameObject hero = BattleScene.Hero(battle);
        Vector3 start = hero.transform.position;
        // The engine reports the last state played until the animator next updates.
        hero.GetComponent<Animator>().Play("Run");
        Assert.True(RunUntil(() => battle.getMonsters().Count == 2, 1.2f));
        foreach (GameObject monster in battle.getMonsters())
        {
            // Both monsters are put 15 units along x from the hero's start; after 0.5 s the hero
            // must have moved.
            monster.transform.position = start + new Vector3(15, 0, 0);
        }
        Host.Run(0.5f);
        Assert.NotEqual(start, hero.transform.position);

        foreach (GameObject monster in battle.getMonsters())
        {
            // Moving them 20 further along z checks that the hero follows; one must then die
            // within the limit of 20.
            monster.transform.position += new Vector3(0, 0, 20);
        }
        Assert.True(BattleScene.Play(() => battle.getMonsters().Count < 2, 20));
    }

    [Fact]
    public void AWaveWakesAHaltedHeroAlsoOnceTheTutorialCounterIsParked()
    {
        Player p = BattleScene.Prefabs(Boot());
        // With the tutorial off and its counter parked at 99, a halted hero must still be in the
        // Run state 2.2 s after a wave is started 15 units away.
        p.Xinshou = false;
        p.Xinshou_key = 99;
        BattleManager battle = BattleScene.Build();
        Host.Step();
        GameObject hero = BattleScene.Hero(battle);
        hero.GetComponent<SoldierAI_Controller>().StopAI();
        battle.KaishiGame();
        foreach (GameObject monster in battle.getMonsters())
        {
            monster.transform.position = hero.transform.position + new Vector3(15, 0, 0);
        }
        Host.Run(2.2f);
        Assert.True(hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Run"));
    }

    [Fact]
    public void ATutorialHintStopsTimeOnlyWhileOneShows()
    {
        IsXinshou hints = new GameObject("Skill1").AddComponent<IsXinshou>();
        UiTree.Wire(hints, 3);
        // Showing hint 1 turns on both of its objects and stops time; showing hint 3 hides hint 1
        // and restores time.
        hints.SetXianshi(1);
        Assert.True(hints._object[1].activeSelf && hints._object2[1].activeSelf);
        Assert.Equal(0f, Time.timeScale);
        hints.SetXianshi(3);
        Assert.False(hints._object[1].activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HidingTheDebuffEffectsEndsTheSlow()
    {
        BattleScene.Prefabs(Boot());
        GameObject hero;
        Soldier s = BattleScene.Fight(out hero).GetComponent<Soldier>();
        Host.Run(0.25f);
        s.DeBuffDeal(3);
        // The precision of 3 compares after rounding to three decimals, since 0.7f is not exact as
        // a float.
        Assert.Equal(0.7f, s.navmeshagent.speed, 3);
        s.BuffEffectHide();
        // One step after BuffEffectHide the speed must be back at 1.
        Host.Step();
        Assert.Equal(1f, s.navmeshagent.speed);
    }

    static string Shown(GameObject unit)
    {
        return unit.GetComponent<HpSoldier>().harmText.text;
    }

    [Fact]
    public void TheHerosHitsAreDodgedOrCritByItsOdds()
    {
        Player p = BattleScene.Prefabs(Boot());
        GameObject hero;
        GameObject monster = BattleScene.Fight(out hero);
        Soldier s = monster.GetComponent<Soldier>();
        Harm harm = hero.GetComponent<Harm>();

        p.Roledata[0].data.role_ShanBi = 40;
        harm.HarmMonster();
        // At role_ShanBi 40 this single hit is expected to be dodged: no damage, the dodge label
        // over the monster, nothing over the hero.
        Assert.Equal(10000, s.life);
        Assert.Equal("闪避", Shown(monster));
        Assert.Equal(string.Empty, Shown(hero));

        p.Roledata[0].data.role_ShanBi = 0;
        p.Roledata[0].data.role_BaoJi = 0;
        harm.HarmMonster();
        // A normal hit takes 180 to 219. With role_BaoJi at 40 a crit takes 360 to 438, exactly
        // twice both bounds, and the label starts with the crit text.
        Assert.InRange(10000 - s.life, 180, 219);
        p.Roledata[0].data.role_BaoJi = 40;
        s.life = 10000;
        harm.HarmMonster();
        Assert.InRange(10000 - s.life, 360, 438);
        Assert.StartsWith("暴击", Shown(monster));
    }

    [Fact]
    public void ShieldInvincibilityAndReflectionGuardTheHero()
    {
        Player p = BattleScene.Prefabs(Boot());
        GameObject hero;
        GameObject monster = BattleScene.Fight(out hero);
        Soldier h = hero.GetComponent<Soldier>();
        Harm harm = monster.GetComponent<Harm>();
        // Monster crits are turned off so every hit below is a plain one.
        p.monsterdate[0].MonsterBaoJi = 0;

        p.monsterdate[0].MonsterShanBi = 2;
        harm.HarmPlayer(100, h);
        Assert.Equal("闪避", Shown(hero));
        Assert.Equal(string.Empty, Shown(monster));
        p.monsterdate[0].MonsterShanBi = 0;

        p.buff_HuDunBool = true;
        h.HuDun = h.MaxHuDun = 500;
        // With the shield up the 100 hit is taken from HuDun (500 down to 391–410), and life stays
        // at 1000.
        harm.HarmPlayer(100, h);
        Assert.Equal(1000, h.life);
        Assert.InRange(h.HuDun, 391, 410);
        p.buff_HuDunBool = false;

        p.buff_WuDi = true;
        harm.HarmPlayer(100, h);
        Assert.Equal(1000, h.life);
        p.buff_WuDi = false;

        p.buff_fanshang = 0.5f;
        // With reflection at 0.5 the monster loses half of what the hero took, by integer
        // division: a 101 hit leaves the monster at 9950 and shows -50 over it.
        harm.HarmPlayer(100, h);
        int taken = 1000 - h.life;
        Assert.InRange(taken, 90, 109);
        Assert.Equal(10000 - taken / 2, monster.GetComponent<Soldier>().life);
        Assert.Equal("-" + taken, Shown(hero));
        Assert.Equal("-" + taken / 2, Shown(monster));
    }

    static int GoldAchievement(Player p, GameData saved)
    {
        // Matches by index: the GetGoldNum entry's position in the achievement table picks the
        // entry in the given save. Returns -1 if no entry has that type.
        for (int i = 0; i < p.achievementDate.Length; i++)
        {
            if (p.achievementDate[i].achievementType == AchievementNamespace.AchievementType.GetGoldNum)
            {
                return saved.achievementSaveInfo[i].completeNum;
            }
        }
        return -1;
    }

    [Fact]
    public void ResultPanelsReplayRetryOrGoBack()
    {
        Player p = BattleScene.Prefabs(Boot());
        p.GuankaID = 2;
        BattleManager battle = BattleScene.Build();
        Host.Step();
        BattleScene.Hero(battle).GetComponent<WinGame>().WinGames();
        // A win raises GuankaID from 2 to 3. Replaying then reloads scene 1002, removes the battle
        // manager, puts GuankaID back to 2 and restores time.
        Assert.Equal(3, p.GuankaID);
        GameObject.Find("Gameui/Win").AddComponent<AgainGame>().Again();
        Host.Step();
        Assert.Equal("1002", Application.loadedLevelName);
        Assert.Null(GameObject.Find("BattleManger"));
        Assert.Equal(2, p.GuankaID);
        Assert.Equal(1f, Time.timeScale);

        BattleScene.Hero(BattleScene.Build()).GetComponent<LoseGame>().OnLoseGmae();
        GameObject.Find("Gameui/Lose").AddComponent<AgainGame>().AgainLose();
        Host.Step();
        Assert.Equal("1002", Application.loadedLevelName);
        Assert.Null(GameObject.Find("BattleManger"));
        Assert.Equal(2, p.GuankaID);

        BattleScene.Hero(BattleScene.Build()).GetComponent<LoseGame>().OnLoseGmae();
        // The 40 gold set just before leaving must be counted toward the gold achievement in the
        // save.
        p.MoniGold = 40;
        GameObject.Find("Gameui/Lose").AddComponent<AgainGame>().CloseGame();
        Host.Step();
        Assert.Equal("MainUI", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(40, GoldAchievement(p, Saved()));
    }

    [Fact]
    public void NextLevelAfterAWinLoadsASecondLater()
    {
        BattleScene.Prefabs(Boot());
        BattleManager battle = BattleScene.Build();
        Host.Step();
        BattleScene.Hero(battle).GetComponent<WinGame>().WinGames();

        GameObject.Find("Gameui/Win").AddComponent<AgainGame>().BackGame();
        // The next level loads only after a delay: the scene is still 1001 at 0.9 s and 1002 by
        // 1.1 s.
        Host.Run(0.9f);
        Assert.Equal("1001", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("1002", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeUntilResumedOrLeft()
    {
        Player p = BattleScene.Prefabs(Boot());
        BattleScene.Build();
        GameZanTing pause = GameObject.Find("Gameui").AddComponent<GameZanTing>();
        // The pause panel starts inactive, so OpenZanting must be the one that shows it.
        pause.ui = UiTree.Node(pause.gameObject, "ZanTing", false);

        pause.OpenZanting();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.ui.activeSelf);
        pause.OnJiXuGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pause.ui.activeSelf);

        pause.OpenZanting();
        p.MoniGold = 30;
        // Leaving from the pause loads MainUI, restores time and counts the 30 gold from the run
        // toward the gold achievement.
        pause.OnBackGame();
        Host.Step();
        Assert.Equal("MainUI", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(30, GoldAchievement(p, Saved()));
    }
}
