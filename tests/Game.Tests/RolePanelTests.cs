/*
 * Drives the hero panel through its buttons and the gift panel's paid bills, then checks player
 * state, the saved game and the panel's texts and images. xUnit runs the constructor before each
 * test, so every test starts from a fresh tree. That tree holds the nodes the panel is tested
 * through, a gem panel with five slots, five skill rows wired to it, five hero nodes and the
 * tagged InitUI object. The panel is activated only at the end of the constructor. Click and Text
 * address nodes by path under the panel. Pay assumes the gift panel sits beside the role panel and
 * was opened by an earlier click.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UiTree;

public class RolePanelTests : GameTest
{
    Player player;
    Transform panel;
    /// <summary>
    /// The gem panel built in the constructor; the gem tests call its Show, Close and buff clicks
    /// directly rather than through the role panel's buttons.
    /// </summary>
    MoJingPanel mojing;

    /// <summary>
    /// Boots, builds the role prefab on the PDRolePanel clone, the main scene's heroes and its
    /// "InitUI" object (whose UpDataWLW creates the panel), and shows the panel on hero 1001 as the
    /// main menu does (its OnShow needs the main menu's InitMain).
    /// </summary>
    public RolePanelTests()
    {
        player = Boot();
        // The role panel is found as a sibling of the gift panel, which Pay later reaches again
        // through panel.parent.
        panel = GiftPanel().transform.parent.Find("PDRolePanel");
        Sounds();
        Host.Step();
        // Plain nodes for the buttons the tests click and the markers whose activeSelf they check.
        foreach (string button in new[] { "BG/WulingWei/Button_Close", "Content/ButtonYou", "Content/ButtonZuo/Image",
            "BG/WulingWei/JieSuoButton", "BG/WulingWei/ChuZhanButton", "BG/WulingWei/LibaoLV", "BG/WulingWei/YiChuZhanSprite",
            "BG/WulingWei/role_text", "Xinshou3", "Xinshou4" })
        {
            Node(panel, button);
        }
        // Text nodes whose strings the tests read back through Text(path).
        foreach (string text in new[] { "BG/WulingWei/RoleNames", "Content/Power/Power_Num", "Content/Hudun/Hudun_Num",
            "Content/Hp/Hp_Num", "BG/WulingWei/JingYan/Image/LV", "BG/WulingWei/JingYan/Image/Lv_text", "BG/WulingWei/JieSuoButton/JieSuoGold" })
        {
            Node(panel, text, typeof(Text));
        }
        Node(panel, "BG/WulingWei/Name", typeof(Image));
        Node(panel, "BG/WulingWei/JingYan/JingYan_Tiao", typeof(Image));
        Node(panel, "RawImage", typeof(RawImage));

        mojing = Node(panel, "Content/mojingpanel").AddComponent<MoJingPanel>();
        Wire(mojing);
        mojing.target = mojing.transform;
        mojing.from = new Vector3(0f, -400f, 0f);
        // Six default colours; the gem panel slides in from 400 units below its own transform.
        mojing.Colors = new Color[6];
        // Each buff slot gets NameText, Image and Selected children; the gem test checks Selected
        // under slot 2 after choosing it.
        foreach (Image slot in new[] { mojing.Buff1Partent, mojing.Buff2Partent, mojing.Buff3Partent, mojing.Buff4Partent, mojing.Buff5Partent })
        {
            Node(slot.transform, "NameText", typeof(Text));
            Node(slot.transform, "Image", typeof(Image));
            Node(slot.transform, "Selected");
        }
        // Row i holds skill ids i*100+1 to i*100+3, so row 1 holds 101, 102 and 103, the ids the
        // gem tests pass to Show.
        for (int i = 1; i <= 5; i++)
        {
            WlWSkillBuffNameInit names = Node(panel, "Content/RoleSkill" + i).AddComponent<WlWSkillBuffNameInit>();
            Wire(names);
            names.mojingpanel = mojing;
            names.Skill1id = i * 100 + 1;
            names.skill2id = i * 100 + 2;
            names.skill3id = i * 100 + 3;
        }
        // The panel component is added only after every child node it is tested through exists.
        panel.gameObject.AddComponent<PDRolePanel>();

        // Hero nodes Roles/W1001 to Roles/W1005; the browse test expects the name W1001 on the
        // panel.
        Transform scene = new GameObject("scene").transform;
        for (int i = 1; i <= 5; i++)
        {
            Node(scene, "Roles/W100" + i);
        }
        // Tagged so it can be found by tag, and built before the panel is activated below.
        GameObject initUI = new GameObject("InitUI");
        initUI.tag = "InitUI";
        initUI.AddComponent<UpDataWLW>();

        // The shown hero starts as the fighting hero, so a test that doesn't set GengHuanID begins
        // on that hero.
        player.GengHuanID = player.player_roleID;
        // Activating last shows the panel only after everything above is in place.
        panel.gameObject.SetActive(true);
    }

    void Click(string button)
    {
        UiTree.Click(panel, button);
    }

    string Text(string path)
    {
        return panel.Find(path).GetComponent<Text>().text;
    }

    /// <summary>Buys the gift panel's offer and plays the host's paid bill for it.</summary>
    void Pay(string code)
    {
        UiTree.Click(panel.parent.Find("PDGiftPanel"), "Content/Button_Buy");
        // One host step runs between the purchase click and the bill result.
        Host.Step();
        // The paid result is the product code followed by an @ suffix; PAY004 is the unlock offer
        // and PAY014 the level gift in the tests below.
        UICommunicator.instance.OnBillingFinish(code + "@20240101000000000042");
    }

    [Fact]
    public void BrowsingRightFromTheLastHeroShowsTheFirst()
    {
        player.SetXinShou2();
        ((GameObject)Resources.Load("PigDream/Idle/1001", typeof(GameObject))).AddComponent<Animator>();
        player.Roledata[0].Role_lv = 7;
        // From the last hero, 1005, ButtonYou wraps round to 1001.
        player.GengHuanID = 1005;

        Click("Content/ButtonYou");

        Assert.Equal(1001, player.GengHuanID);
        Assert.Equal("W1001", Text("BG/WulingWei/RoleNames"));
        // Role_lv is set directly, so LV shows 7 while the stats keep the values 100, 20 and 1000
        // that the level gift doubles at level 11.
        Assert.Equal("100", Text("Content/Power/Power_Num"));
        Assert.Equal("20", Text("Content/Hudun/Hudun_Num"));
        Assert.Equal("1000", Text("Content/Hp/Hp_Num"));
        Assert.Equal("7", Text("BG/WulingWei/JingYan/Image/LV"));
        Assert.Equal("1001", panel.Find("BG/WulingWei/Name").GetComponent<Image>().overrideSprite.name);
        GameObject idle = GameObject.Find("RenderIdleUnit/1001(Clone)");
        Assert.Equal("Idle", idle.GetComponent<Animator>().state);
        // The preview camera renders into the very texture shown on the panel's RawImage.
        Assert.Same(idle.transform.parent.Find("Camera").GetComponent<Camera>().targetTexture, panel.Find("RawImage").GetComponent<RawImage>().texture);
    }

    [Fact]
    public void ALockedHeroIsUnlockedByItsPaidGift()
    {
        // Hero 1003 is Roledata[2]; its Role_suo is false before the bill and true after it, when
        // JieSuo hides and ChuZhan shows.
        player.GengHuanID = 1003;

        Click("BG/WulingWei/JieSuoButton");
        Assert.Equal("title4", panel.parent.Find("PDGiftPanel/Content/biaoti").GetComponent<Image>().overrideSprite.name);
        Assert.False(player.Roledata[2].Role_suo);
        Pay("PAY004");

        Assert.True(player.Roledata[2].Role_suo);
        GameData saved = Saved();
        Assert.True(saved.roledata[2].Role_suo);
        // The unlock also saves achievement 34 with isComplete set to 2.
        Assert.Equal(2, System.Array.Find(saved.achievementSaveInfo, a => a.id == 34).isComplete);
        Assert.False(panel.Find("BG/WulingWei/JieSuoButton").gameObject.activeSelf);
        Assert.True(panel.Find("BG/WulingWei/ChuZhanButton").gameObject.activeSelf);
    }

    [Fact]
    public void OnlyAnUnlockedHeroCanBeSentToFight()
    {
        player.SetXinShou2();
        // ButtonYou moves to hero 1002 while it is still locked, so ChuZhan stays hidden.
        Click("Content/ButtonYou");
        Assert.False(panel.Find("BG/WulingWei/ChuZhanButton").gameObject.activeSelf);

        player.SetRoleUnlockState(1002);
        // After the unlock, going right and then left returns to 1002, so the panel redraws its
        // buttons for the unlocked hero.
        Click("Content/ButtonYou");
        Click("Content/ButtonZuo/Image");
        Click("BG/WulingWei/ChuZhanButton");

        Assert.Equal(1002, player.player_roleID);
        Assert.Equal(1002, Saved().player_roleID);
        Assert.True(panel.Find("BG/WulingWei/YiChuZhanSprite").gameObject.activeSelf);
        Assert.False(panel.Find("BG/WulingWei/ChuZhanButton").gameObject.activeSelf);
    }

    [Fact]
    public void TheLevelUpGiftRaisesTheShownHeroTenLevelsUpTo100()
    {
        // From level 1 the gift adds ten levels to reach 11, and the shown stats double from
        // 100/20/1000 to 200/40/2000.
        Click("BG/WulingWei/LibaoLV");
        Pay("PAY014");
        Assert.Equal(11, Saved().roledata[0].Role_lv);
        Assert.Equal("200", Text("Content/Power/Power_Num"));
        Assert.Equal("40", Text("Content/Hudun/Hudun_Num"));
        Assert.Equal("2000", Text("Content/Hp/Hp_Num"));

        // At 95 the gift stops at 100, not 105, and hides LibaoLV. Stats grow by 10 attack, 2
        // armor and 100 hp per level from 100/20/1000, so level 100 gives 100+99*10=1090, 218 and
        // 10900.
        player.Roledata[0].Role_lv = 95;
        Click("BG/WulingWei/LibaoLV");
        Pay("PAY014");

        RoleData saved = Saved().roledata[0];
        Assert.Equal(100, saved.Role_lv);
        Assert.Equal(1090, saved.data.role_Atk);
        Assert.Equal(218, saved.data.role_Armor);
        Assert.Equal(10900, saved.data.role_hp);
        Assert.Equal("100", Text("BG/WulingWei/JingYan/Image/LV"));
        Assert.False(panel.Find("BG/WulingWei/LibaoLV").gameObject.activeSelf);
    }

    [Fact]
    public void TheGuideLevelGiftsRaiseTheShownHero()
    {
        // The guide gifts go to the shown hero 1002 (Roledata[1]), while hero 1001 stays at level
        // 1.
        player.GengHuanID = 1002;
        GameObject libao = new GameObject("LiBao");
        libao.SetActive(false);
        Node(libao, "LiBao_XinShou");
        PremptLerp tip = Prompt(libao, "Tishi");
        libao.SetActive(true);
        LiBaoLV free = libao.AddComponent<LiBaoLV>();
        free.xinshou3 = panel.Find("Xinshou3").gameObject;
        XinShou_Libao guide = libao.AddComponent<XinShou_Libao>();
        Wire(guide);
        guide.wlw = UpDataWLW.Instance;

        // OnL2 opens the gift panel. Buying there plays no bill, and it raises 1002 from 1 to 11,
        // shows the prompt and shows Xinshou4.
        free.OnL2();
        UiTree.Click(panel.parent.Find("PDGiftPanel"), "Content/Button_Buy");
        Assert.Equal(11, player.Roledata[1].Role_lv);
        Assert.Equal("领取成功", tip.text.text);
        Assert.True(panel.Find("Xinshou4").gameObject.activeSelf);

        // The second guide gift adds ten more levels, to 21.
        guide.OnLibao_Xinshou();

        Assert.Equal(21, Saved().roledata[1].Role_lv);
        Assert.Equal(1, Saved().roledata[0].Role_lv);
        Assert.Equal("21", Text("BG/WulingWei/JingYan/Image/LV"));
    }

    [Fact]
    public void AGemBonusIsChosenOnlyAtOrAboveItsLevel()
    {
        // At level 10 the third gem bonus is refused and the index stays 0. The second bonus is
        // taken, giving index 1.
        player.Roledata[0].Role_lv = 10;
        mojing.Show("101");

        mojing.Buff3Click();
        Assert.Equal(0, player.SkillIDBuffIDIndexs[101]);
        mojing.Buff2Click();

        Assert.Equal(1, player.SkillIDBuffIDIndexs[101]);
        // Skill 101's choice is saved at SkillBuffidIndexs[0], and row 1's first skill name shows
        // G2.
        Assert.Equal(1, Saved().SkillBuffidIndexs[0]);
        Assert.Equal("G2", panel.Find("Content/RoleSkill1/Skill1BuffName").GetComponent<Text>().text);
        Assert.True(mojing.Buff2Partent.transform.Find("Selected").gameObject.activeSelf);
    }

    [Fact]
    public void TheGemPanelOpensAgainOnOneTapAfterItsClose()
    {
        mojing.Show("102");
        // Close animates; 0.3 s lets it finish and deactivate the panel, after which a single Show
        // must reopen it.
        mojing.Close();
        Host.Run(0.3f);
        Assert.False(mojing.gameObject.activeSelf);

        mojing.Show("102");

        Assert.True(mojing.gameObject.activeSelf);
    }
}
