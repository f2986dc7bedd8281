/*
 * Builds in code what a level scene and the hero and monster prefabs hold, so that battle code
 * which finds objects by name or by component finds them. Prefabs readies the current hero's
 * prefab and the prefabs of the level's monster kind and the boss. Build loads the level named by
 * Player.GuankaID, steps one frame, then adds the shared objects and creates "BattleManger" last.
 * Fight runs Build, waits for the first wave and places its two monsters for a close fight. Play
 * steps the game and closes the gift offer each time it appears. All of these read the Player
 * singleton, above all GuankaID and player_roleID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static UiTree;

/// <summary>
/// What a level scene and the hero and monster prefabs hold for the battle code: the objects and
/// components it looks up by name, with their wired fields.
/// </summary>
public static class BattleScene
{
    static GameObject Unit(string path, float speed, float radius)
    {
        // Resources.Load returns the prefab asset, and the components below are added to that
        // loaded object itself, not to a copy.
        GameObject u = Resources.Load(path) as GameObject;
        u.AddComponent<Soldier>().AtkTime = 1;
        u.AddComponent<Animator>();
        u.AddComponent<NavMeshAgent>().speed = speed;
        u.AddComponent<BattleEntityAOI>().radius = radius;
        u.AddComponent<SoldierAI_Controller>();
        u.AddComponent<SoldierAI_IDLE>();
        u.AddComponent<SoldierAI_Chase>();
        u.AddComponent<SoldierAI_Attack>();
        u.AddComponent<SoldierAI_Dead>();
        u.AddComponent<RoleAnimation>();
        u.AddComponent<Harm>();
        // The shield bar sits under the same "Hp" node as the life bar, so HpSoldier.SetShow hides
        // or shows both at once.
        HpSoldier hp = u.AddComponent<HpSoldier>();
        hp.hpObject = Node(u, "Hp", false);
        hp.hpImage = Add<Image>(hp.hpObject, "HpBar");
        hp.hudunImage = Add<Image>(hp.hpObject, "HuDunBar");
        hp.harmText = Add<Text>(u, "Harm");
        hp.pingxue = Node(u, "PingXue", false);
        OnTestPosition test = u.AddComponent<OnTestPosition>();
        test.HitPosition = Node(u, "HitPosition");
        test._test = Node(u, "Test");
        test._test1 = Node(u, "Test1");
        test.LV = Add<Text>(u, "LV");
        test.buffText = Node(u, "BuffText");
        test.buffString = Add<Text>(test.buffText, "String");
        return u;
    }

    /// <summary>The tutorial done, and the prefabs of the hero, the level's monster kind and the boss.</summary>
    public static Player Prefabs(Player p)
    {
        p.SetXinShou();
        Hero();
        // Levels cycle through monster kinds 1 to 8. For example, GuankaID 1 gives kind 1, 8 gives
        // 8, 9 gives 1 again and 12 gives 4. Kind 9 is the boss, loaded for every level. GuankaID
        // must be at least 1, because C# keeps the sign of a remainder: 0 would give kind 0.
        Monster((p.GuankaID - 1) % 8 + 1);
        Monster(9);
        return p;
    }

    /// <summary>The prefab of Player.player_roleID: fast, and sees the whole map.</summary>
    public static GameObject Hero()
    {
        GameObject h = Unit("Roles/Heros/" + Player.GetInstance().player_roleID, 6, 100);
        h.tag = "Player";
        Node(h, "Canvas");
        SetXianShi x = h.AddComponent<SetXianShi>();
        x.Skill1 = Node(h, "Skill1", false);
        x.Skill2 = Node(h, "Skill2", false);
        x.Skull3 = Node(h, "Skill3", false);
        x.Attck = Node(h, "Attck", false);
        RoleScale scale = h.AddComponent<RoleScale>();
        scale.role = Node(h, "Role");
        scale.UI = Node(h, "UI");
        scale.yinying = Node(h, "YinYing");
        // WinGame and LoseGame open the "Win" and "Lose" panels that Build puts under "Gameui".
        h.AddComponent<WinGame>();
        h.AddComponent<LoseGame>();
        h.AddComponent<RoleAttck>();
        // Buff reaches these effects through the hero's Role_Buff component.
        Role_Buff buff = h.AddComponent<Role_Buff>();
        buff.zhengshang = Node(h, "ZhengShang", false);
        buff.zhenggong = Node(h, "ZhengGong", false);
        buff.hudun = Node(h, "HuDun", false);
        buff.wudi = Node(h, "WuDi", false);
        return h;
    }

    /// <summary>A monster kind's prefab: slow, and sees only what is near.</summary>
    public static GameObject Monster(int kind)
    {
        GameObject m = Unit("Roles/Monsters/" + kind, 1, 8);
        Node(m, "Hit", false);
        Node(m, "xiaoguaijiaoxia");
        Node(m, "mingzhong1", false);
        MusicMonster music = Add<MusicMonster>(m, "Music");
        music.movAudio = music.gameObject.AddComponent<AudioSource>();
        MostDead most = m.AddComponent<MostDead>();
        most.most = Node(m, "Most");
        most.hp = Node(m, "HpRoot");
        most.texiao = Node(m, "DeadTeXiao", false);
        most.wuqi = Node(m, "WuQi");
        most.yinying = Node(m, "YinYing");
        most.UI = Node(m, "UI");
        most.atk = Node(m, "Atk");
        // OnGold.OnGoldDown reads monsterdate[GuankaID - 1], so the level's monster row must
        // exist.
        OnGold gold = m.AddComponent<OnGold>();
        gold.gold = Node(m, "Gold", false);
        gold.music = m.AddComponent<MusicGold>();
        gold.music.movAudio = m.AddComponent<AudioSource>();
        return m;
    }

    /// <summary>
    /// Loads the level's scene and builds it: rooms R_0..R_8 five units apart, the sound objects,
    /// the HUD, the boss warning, the tutorial steps, the buffs and the "BattleManger", whose
    /// Awake starts the battle (the hero appears; the first wave comes a second later).
    /// </summary>
    public static BattleManager Build()
    {
        Player p = Player.GetInstance();
        // GuankaID counts from 1, so level 1 is row 0 of guankadate.
        Application.LoadLevel(p.guankadate[p.GuankaID - 1].guankaName);
        // LoadLevel takes effect at the next frame and destroys the objects of the old scene.
        // Stepping first keeps the objects created below.
        Host.Step();
        // Rooms stand at x = 0, 5, …, 40. Their count must match _maxRoom, which is set to 9
        // below.
        for (int i = 0; i < 9; i++)
        {
            new GameObject("R_" + i).transform.position = new Vector3(i * 5, 0, 0);
        }
        Music music = new GameObject("Music").AddComponent<Music>();
        music.movAudio = music.gameObject.AddComponent<AudioSource>();
        // All five role fields share one array of five null clips.
        music.role1 = music.role2 = music.role3 = music.role4 = music.role5 = new AudioClip[5];
        Music2 music2 = new GameObject("Music2").AddComponent<Music2>();
        music2.movAudio = music2.gameObject.AddComponent<AudioSource>();
        music2.music2 = new AudioClip[8];

        GameObject gameui = new GameObject("Gameui");
        Node(gameui, "TousuButton");
        GameObject yun = Node(gameui, "Yun");
        Node(yun, "Yun1", false);
        Node(yun, "Yun2", false);
        // WinGame and LoseGame find these two panels by name under "Gameui", so the names must
        // stay exactly as written.
        Node(gameui, "Win", false);
        Node(gameui, "Lose", false);
        GameObject ui = new GameObject("UI");
        BossTishi boss = ui.AddComponent<BossTishi>();
        boss.image = Add<Image>(ui, "Boss");
        boss.image.transform.localScale = Vector3.zero;

        XinShou_LvUp lvup = new GameObject("XinShou").AddComponent<XinShou_LvUp>();
        lvup.xinshou5 = Node(lvup.gameObject, "5", false);
        lvup.xinshou6 = Node(lvup.gameObject, "6", false);
        lvup.xinshou7 = Node(lvup.gameObject, "7", false);
        lvup.xinshou8 = Node(lvup.gameObject, "8", false);
        lvup.xinshou9 = Node(lvup.gameObject, "9", false);

        // The in-battle gift offer (InfoGameDate.ShowGift) shows on the persistent gift panel.
        Sounds();
        // The panel is built only when the persistent one has no PDGiftPanel yet, so a second
        // Build in the same run reuses it.
        if (Panel("PDGiftPanel").GetComponent<PDGiftPanel>() == null)
        {
            GiftPanel();
        }

        AchievementStatic achievement = new GameObject("Achievement").AddComponent<AchievementStatic>();
        achievement.effect = Node(achievement.gameObject, "Effect");
        achievement.success = Node(achievement.gameObject, "Success");
        Add<Image>(achievement.success, "Image");
        Add<Text>(achievement.success, "Text");

        InfoGameDate date = new GameObject("InitDate").AddComponent<InfoGameDate>();
        date.player_lv = Add<Text>(date.gameObject, "Lv");
        date.player_gold = Add<Text>(date.gameObject, "Gold");
        date.player_zuan = Add<Text>(date.gameObject, "Zuan");
        date.player_exp = Add<Image>(date.gameObject, "Exp");
        date.GuankaNumber = Add<Text>(date.gameObject, "Guanka");
        date.player_expText = Add<Text>(date.gameObject, "ExpText");
        date.gold_sprite = Add<Image>(date.gameObject, "GoldSprite");
        // Five skill nodes, Skills1 to Skills5, all under "Gameui".
        date.skillobject = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            date.skillobject[i] = Node(gameui, "Skills" + (i + 1));
        }

        TiShi tishi = new GameObject("GoldPosition").AddComponent<TiShi>();
        tishi.tishi = Node(tishi.gameObject, "TiShi", false);
        tishi.number = Add<Text>(tishi.tishi, "Number");

        // Buff must share the "InitBuff" object with the slots. Buff.OnBuffButton calls
        // GetComponent<InitBuff>() on its own object to update a slot's count.
        ItemSlots().gameObject.AddComponent<Buff>();

        GameObject manager = new GameObject("BattleManger");
        // A component added to an inactive object does not get Awake until the object is
        // activated. BattleManager's Awake starts the battle, so _maxRoom and xinshou must be set
        // before the object is switched on.
        manager.SetActive(false);
        BattleManager battle = manager.AddComponent<BattleManager>();
        battle._maxRoom = 9;
        battle.xinshou = Node(manager, "XinShouPanel", false);
        manager.SetActive(true);
        return battle;
    }

    /// <summary>Steps until done, closing the in-battle gift offer (it stops time 15 s in) as a player would.</summary>
    public static bool Play(Func<bool> done, float seconds)
    {
        // The panel is looked up once; each step only checks whether it is active.
        Transform gift = Panel("PDGiftPanel").transform;
        return GameTest.RunUntil(() =>
        {
            if (gift.gameObject.activeSelf)
            {
                // The offer is closed before done() is checked in the same step, so game time is
                // not held at zero while the battle waits.
                Click(gift, "Content/Button_Close");
            }
            return done();
        }, seconds);
    }

    /// <summary>The level's three battle item buttons.</summary>
    public static InitBuff ItemSlots()
    {
        InitBuff slots = new GameObject("InitBuff").AddComponent<InitBuff>();
        Wire(slots, 3);
        return slots;
    }

    public static GameObject Hero(BattleManager battle)
    {
        // Index 0 of getPlayer() is the hero, as in Buff.Role.
        return battle.getPlayer()[0] as GameObject;
    }

    // Right after the first wave's Start: the hero and one monster side by side, the other away.
    public static GameObject Fight(out GameObject hero)
    {
        BattleManager battle = Build();
        // The first wave comes about a second after Awake, so 1.2 s leaves a margin for both of
        // its monsters to appear.
        GameTest.RunUntil(() => battle.getMonsters().Count == 2, 1.2f);
        // One more frame, so the changes below come after the monsters' Start.
        Host.Step();
        hero = Hero(battle);
        GameObject monster = battle.getMonsters()[0] as GameObject;
        // The near monster stands 1 unit from the hero. The other stands 30 units away, far
        // outside the sight radius of 8 that Monster gives it.
        monster.transform.position = hero.transform.position + new Vector3(1, 0, 0);
        (battle.getMonsters()[1] as GameObject).transform.position = hero.transform.position + new Vector3(30, 0, 0);
        // 10000 life keeps the near monster alive through a long exchange of hits.
        monster.GetComponent<Soldier>().life = 10000;
        monster.GetComponent<Soldier>().Armor = 10;
        return monster;
    }
}
