/*
 * Exercises hero skills, buffs, battle items and skill upgrades in a built battle. Time advances
 * through Host.Run and RunUntil, and the tests check monster and hero life, the player's buff
 * fields, the save and UI texts. The Skill2_1 helper boots hero 1002, stops the hero and monster
 * agents and waits for two monsters. It gives both monsters huge life and ends with one 4 units
 * from the hero and one 15 away. It then attaches a Skill2_1 to Gameui with set timing. Damage is
 * checked against ranges rather than exact values, with crit chances zeroed where a test needs it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests : GameTest
{
    /// <summary>
    /// Hero 1002 with its first skill's button, past the first wave's arrival; nobody walks. One
    /// monster stands 4 units from the hero, the other 15. gem picks the skill's gem slot (0: none).
    /// </summary>
    Skill2_1 Skill2_1(int gem, out GameObject hero, out GameObject near, out GameObject far)
    {
        Player p = Boot();
        p.SetXinShou();
        p.player_roleID = 1002;
        p.SkillIDBuffIDIndexs[201] = gem;
        // Hero crit is zeroed so hit damage stays inside the asserted ranges.
        p.Roledata[1].data.role_BaoJi = 0;
        // Speeds are zeroed before Build, so neither side walks once spawned.
        BattleScene.Hero().GetComponent<NavMeshAgent>().speed = 0;
        BattleScene.Monster(1).GetComponent<NavMeshAgent>().speed = 0;
        BattleManager battle = BattleScene.Build();
        // Waits up to 1.2 s for both monsters of the first wave.
        RunUntil(() => battle.getMonsters().Count == 2, 1.2f);
        hero = BattleScene.Hero(battle);
        near = battle.getMonsters()[0] as GameObject;
        far = battle.getMonsters()[1] as GameObject;
        // Both monsters wait 15 units off through the 2.1 s run; only near then moves in to 4
        // units.
        near.transform.position = far.transform.position = hero.transform.position + new Vector3(15, 0, 0);
        Host.Run(2.1f);
        near.transform.position = hero.transform.position + new Vector3(4, 0, 0);
        // Life 100000 keeps both alive through every hit, so damage taken is 100000 minus life.
        near.GetComponent<Soldier>().life = far.GetComponent<Soldier>().life = 100000;

        Skill2_1 skill = UiTree.Add<Skill2_1>(GameObject.Find("Gameui"), "Skill2_1");
        skill.name = "Skill1";
        // Cooldown 6 s, shown as "6" at start; a 4 s cast of 3 hits spaced 1 s apart.
        skill.time = 6;
        skill.SkillTime = 4;
        skill.hureNum = 3;
        skill.huerTime = 1;
        skill._mtext = UiTree.Node(skill.gameObject, "CD", false);
        skill.mtext = skill._mtext.AddComponent<Text>();
        skill.mimage = skill.gameObject.AddComponent<Image>();
        Host.Step();
        return skill;
    }

    [Fact]
    public void Skill2_1PullsAndHitsWhatIsInRangeThenCoolsDown()
    {
        GameObject hero, near, far;
        Skill2_1 skill = Skill2_1(0, out hero, out near, out far);
        Player p = Player.GetInstance();
        Vector3 farAt = far.transform.position;

        // StartSkill shows the cooldown text, clears skillRole for the cast and shows the hero's
        // Skill1 effect.
        skill.StartSkill();
        Assert.True(skill._mtext.activeSelf);
        Assert.Equal("6", skill.mtext.text);
        Assert.False(p.skillRole);
        Assert.True(hero.GetComponent<SetXianShi>().Skill1.activeSelf);

        Host.Run(2.05f);
        // By 2.05 s near has been pulled onto the hero's test1 point, while far, outside the
        // range, has not moved.
        Vector3 pulledTo = hero.GetComponent<OnTestPosition>().Gettest1().transform.position;
        Assert.True(Vector3.Distance(pulledTo, near.transform.position) < 0.01f);
        Assert.Equal(farAt, far.transform.position);
        Host.Run(1f);
        // Three hits of roughly 81 to 121 each take 243 to 362 off near.
        Assert.InRange(100000 - near.GetComponent<Soldier>().life, 243, 362);
        Assert.Equal(100000, far.GetComponent<Soldier>().life);

        Host.Run(1f);
        // At 4.05 s the cast is over: skillRole is back and the cooldown image is partly filled. A
        // second start during the cooldown changes nothing.
        Assert.True(p.skillRole);
        Assert.InRange(skill.mimage.fillAmount, 0.1f, 0.5f);
        skill.StartSkill();
        Assert.True(p.skillRole);
        Assert.False(hero.GetComponent<SetXianShi>().Skill1.activeSelf);

        // The rest of the 6 s cooldown ends within 2.5 s; then fillAmount is 0 and a start begins
        // a new cast.
        Assert.True(RunUntil(() => !skill._mtext.activeSelf, 2.5f));
        Assert.Equal(0f, skill.mimage.fillAmount);
        skill.StartSkill();
        Assert.False(p.skillRole);
    }

    [Fact]
    public void LaterHitsPassOverAMonsterThatDiedOfAnEarlierOne()
    {
        GameObject hero, near, far;
        Skill2_1 skill = Skill2_1(0, out hero, out near, out far);
        // near dies on the first hit and is destroyed. far, moved 4 units off on another axis,
        // takes all four hits: 4×81 to 4×121 gives 324 to 483.
        near.GetComponent<Soldier>().life = 1;
        far.transform.position = hero.transform.position + new Vector3(0, 0, 4);
        skill.hureNum = 4;
        skill.SkillTime = 5;

        skill.StartSkill();
        Host.Run(4.05f);
        Assert.True(near == null);
        Assert.InRange(100000 - far.GetComponent<Soldier>().life, 324, 483);
    }

    [Fact]
    public void ASingleTargetHitTakesTheSkillsExtraCritChance()
    {
        Player p = BattleScene.Prefabs(Boot());
        GameObject hero;
        GameObject monster = BattleScene.Fight(out hero);
        p.Roledata[0].data.role_BaoJi = 0;

        // With role crit zeroed, SkillAlone with 100, 100 and 2f takes 180 to 218 off the
        // 10000-life monster.
        hero.GetComponent<Harm>().SkillAlone(monster, 100, 100, 2f);
        Assert.InRange(10000 - monster.GetComponent<Soldier>().life, 180, 218);
    }

    [Fact]
    public void ADamageGemRaisesTheDamageBuffForItsTime()
    {
        GameObject hero, near, far;
        Skill2_1 skill = Skill2_1(1, out hero, out near, out far);
        Player p = Player.GetInstance();

        // Gem 1 on skill 201 sets buff_ZhengShang to 0.2 and shows its effect; it ends between 4.9
        // s and 5.1 s after the start.
        skill.StartSkill();
        Assert.Equal(0.2f, p.buff_ZhengShang);
        Assert.True(hero.GetComponent<Role_Buff>().zhengshang.activeSelf);
        Host.Run(4.9f);
        Assert.Equal(0.2f, p.buff_ZhengShang);
        Host.Run(0.2f);
        Assert.Equal(0f, p.buff_ZhengShang);
        Assert.False(hero.GetComponent<Role_Buff>().zhengshang.activeSelf);
    }

    [Fact]
    public void ShieldAndInvincibilityLastTheirTimeAndAStackingBuffAddsTime()
    {
        Player p = BattleScene.Prefabs(Boot());
        GameObject hero;
        GameObject monster = BattleScene.Fight(out hero);
        monster.GetComponent<Soldier>().life = 10000000;
        Buff buff = GameObject.Find("InitBuff").GetComponent<Buff>();
        Soldier h = hero.GetComponent<Soldier>();
        Harm harm = monster.GetComponent<Harm>();
        // Monster dodge and crit are zeroed so the HarmPlayer outcomes depend on neither.
        p.monsterdate[0].MonsterShanBi = 0;
        p.monsterdate[0].MonsterBaoJi = 0;

        // The shield takes the 100 hit: life stays 1000 and HuDun is left between 91 and 110. By
        // 5.05 s the shield is gone and a hit lowers life.
        buff.SetHuDun(7);
        harm.HarmPlayer(100, h);
        Assert.Equal(1000, h.life);
        Assert.InRange(h.HuDun, 91, 110);
        Host.Run(5.05f);
        Assert.False(hero.GetComponent<Role_Buff>().hudun.activeSelf);
        harm.HarmPlayer(100, h);
        Assert.True(h.life < 1000);

        int life = h.life;
        // Invincibility blocks a hit, then lapses by 5.05 s.
        buff.SetWuDi(12);
        harm.HarmPlayer(100, h);
        Assert.Equal(life, h.life);
        Host.Run(5.05f);
        harm.HarmPlayer(100, h);
        Assert.True(h.life < life);

        // The in-battle offer stops time at 15 s until it is closed.
        GameObject gift = UiTree.Panel("PDGiftPanel");
        Assert.True(RunUntil(() => gift.activeSelf, 5f));
        // Closing the offer lets time run again. The second SetZhengShang, 5 s after the first,
        // extends the buff: still 0.2 at 17 s and 0 by 20.1 s.
        UiTree.Click(gift.transform, "Content/Button_Close");
        buff.SetZhengShang(26);
        Host.Run(5f);
        buff.SetZhengShang(26);
        Host.Run(12f);
        Assert.Equal(0.2f, p.buff_ZhengShang);
        Host.Run(3.1f);
        Assert.Equal(0f, p.buff_ZhengShang);
    }

    /// <summary>
    /// achievementDate and achievementSaveInfo share indexes. The method returns completeNum for
    /// the first entry of the given type, or -1 when none matches.
    /// </summary>
    static int Achievement(Player p, AchievementNamespace.AchievementType type)
    {
        for (int i = 0; i < p.achievementDate.Length; i++)
        {
            if (p.achievementDate[i].achievementType == type)
            {
                return p.achievementSaveInfo[i].completeNum;
            }
        }
        return -1;
    }

    [Fact]
    public void ABattleItemSlotSpendsOneItemOnItsBuff()
    {
        Player p = BattleScene.Prefabs(Boot());
        // Two 500008 go into bag slot 0 and are selected into battle slot 0 before Build.
        p.AddItem(500008, 2);
        p.selected[0] = 500008;
        BattleScene.Build();
        Host.Step();
        Buff buff = GameObject.Find("InitBuff").GetComponent<Buff>();

        // Slot 0 spends one item, leaving 1 in the save and on the itemnum0 label. It sets
        // buff_WuDi and counts one battle item use.
        buff.OnBuffButton(0);
        Assert.Equal(1, p.FingItemNum(500008));
        Assert.Equal(1, Saved().itemNum[0]);
        Assert.Equal("1", GameObject.Find("InitBuff/itemnum0").GetComponent<Text>().text);
        Assert.True(p.buff_WuDi);
        Assert.Equal(1, Achievement(p, AchievementNamespace.AchievementType.SingleBattleItemUseNum));

        // Slot 1 has no selected item, and GameBuffUseNumber is still 1 after the press.
        buff.OnBuffButton(1);
        Assert.Equal(1, p.GameBuffUseNumber);
    }

    [Fact]
    public void UpgradingASkillCostsItsLevelTimesItsGoldOrOffersGift10()
    {
        Player p = BattleScene.Prefabs(Boot());
        BattleScene.Build();
        Host.Step();
        GameObject gameui = GameObject.Find("Gameui");
        // The bag UI is assembled by hand: three skill slots, each with its sprite, gold, name,
        // description, cost, level and power nodes.
        Skill_Button bag = UiTree.Add<Skill_Button>(gameui, "Button_beibao");
        bag._object = UiTree.Node(gameui, "Buttons");
        bag.button = new[] { UiTree.Node(gameui, "Button1001") };
        bag.image = UiTree.Add<Image>(gameui, "Beibao");
        bag.Sprite = new Image[3];
        bag.sprite_gold = new Image[3];
        bag.name = new Text[3];
        bag.jieshao = new Text[3];
        bag.gold_Text = new Text[3];
        bag.lv_text = new Text[3];
        bag.weili = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = UiTree.Node(bag.image.gameObject, "Skill" + i);
            bag.Sprite[i] = UiTree.Add<Image>(slot, "Sprite");
            bag.sprite_gold[i] = UiTree.Add<Image>(slot, "GoldSprite");
            bag.name[i] = UiTree.Add<Text>(slot, "Name");
            bag.jieshao[i] = UiTree.Add<Text>(slot, "JieShao");
            bag.gold_Text[i] = UiTree.Add<Text>(slot, "Gold");
            bag.lv_text[i] = UiTree.Add<Text>(slot, "Lv");
            bag.weili[i] = UiTree.Add<Text>(slot, "WeiLi");
        }
        // SkillLV on slot 0 upgrades skill type 1.
        SkillLV up = bag.image.transform.Find("Skill0").gameObject.AddComponent<SkillLV>();
        up.gameObject.AddComponent<Image>();
        up.type = 1;
        up.skillDate = bag;
        up.gamedate = GameObject.Find("InitDate").GetComponent<InfoGameDate>();
        up.texiao = UiTree.Node(up.gameObject, "TeXiao", false);
        // With 250 gold, the level 1 upgrade costs 100 and leaves 150. The level 2 upgrade costs
        // 200, more than 150, so the second upgrade opens gift 10 instead.
        p.AddGold(250);

        bag.OnBeibao();
        Assert.Equal("S101", bag.name[0].text);
        Assert.Equal("100", bag.gold_Text[0].text);
        up.SkillLv();
        Assert.Equal(150, p.gold);
        Assert.Equal(2, p.Roledata[0].SkillLV_1);
        // The upgrade raises the skill factor to 1.1, compared to four places.
        Assert.Equal(1.1f, p.Roledata[0].data.role_SkillXishu_1, 4);
        Assert.Equal(2, Saved().roledata[0].SkillLV_1);
        Assert.Equal(".2", bag.lv_text[0].text);
        Assert.Equal("200", bag.gold_Text[0].text);

        // Hero 1001's slot-1 skill is Skill1_2 and its slot-2 skill Skill1_1: their power keeps the shown ratio.
        Skill1_2 first = UiTree.Add<Skill1_2>(gameui, "Skill1_2");
        Skill1_1 second = UiTree.Add<Skill1_1>(gameui, "Skill1_1");
        foreach (Skill skill in new Skill[] { first, second })
        {
            UiTree.Wire(skill);
            skill.hureNum = 1;
            skill.huerTime = 0.1f;
            skill.SkillTime = 0.3f;
        }
        second.shake = second.gameObject.AddComponent<ShakeCamera>();
        UiTree.Wire(GameObject.FindGameObjectWithTag("Player").AddComponent<Skill_Canera>());
        Host.Step();
        first.StartSkill();
        Host.Run(0.5f);
        second.StartSkill();
        Host.Run(0.5f);
        // The ratio of the two shown power texts must equal the ratio of the skills' MinPower to
        // two places.
        Assert.Equal(float.Parse(bag.weili[0].text) / float.Parse(bag.weili[1].text), (float)first.MinPower / second.MinPower, 2);

        GameObject gift = UiTree.Panel("PDGiftPanel");
        up.SkillLv();
        Assert.True(gift.activeSelf);
        Assert.Equal(ConfigDataT<GiftData>.dataMap[10].giftTitleId, gift.transform.Find("Content/biaoti").GetComponent<Image>().overrideSprite.name);
        // The offer pauses the game with timeScale 0, and neither gold nor skill level changes.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(150, p.gold);
        Assert.Equal(2, p.Roledata[0].SkillLV_1);

        // Closing slides the bag 675 below where it opened, wherever the screen puts its parent.
        gameui.transform.position = new Vector3(0f, 360f, 0f);
        bag.CloseBeibao();
        // 0.6 s lets the slide finish before its end position is read.
        Host.Run(0.6f);
        Assert.Equal(-675f, bag.image.transform.localPosition.y, 3);
    }
}
