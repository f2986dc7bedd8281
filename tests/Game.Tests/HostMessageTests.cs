/*
 * Calls the handlers through which the host reaches the game (UICommunicator, SDKEvent, SDKHuoDong
 * and the LiBaoOk_ components) and checks the player fields, the save file and the scene objects
 * they change. Each test first builds the named objects a handler looks up, such as the LiBao
 * popup group or the ZiFei panel. Every message carries its argument as a string: an id:count
 * pair, a flag such as "true", or a number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UiTree;

public class HostMessageTests : GameTest
{
    /// <summary>
    /// Adds up every count whose ID matches, so an item held in more than one slot is counted in
    /// full; an absent ID gives 0.
    /// </summary>
    static int Count(int[] ids, int[] nums, int id)
    {
        int n = 0;
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id)
            {
                n += nums[i];
            }
        }
        return n;
    }

    static void LoadScene(string name)
    {
        Application.LoadLevel(name);
        Host.Step();
    }

    /// <summary>The "LiBao" popups of a scene: the given popup and the "Tishi" message.</summary>
    static PremptLerp BuildLiBao(string popup)
    {
        GameObject libao = new GameObject("LiBao");
        // The group stays inactive while its children are added and is activated last, so its
        // components wake with their children in place.
        libao.SetActive(false);
        Node(libao, popup);
        PremptLerp tishi = Prompt(libao, "Tishi");
        libao.SetActive(true);
        return tishi;
    }

    static ZiFei BuildZiFei()
    {
        GameObject go = new GameObject("IsZiFei");
        // ZiFei is added to an inactive object and wired field by field; only then is it activated
        // and stepped, so its start-up sees every field set.
        go.SetActive(false);
        ZiFei zifei = go.AddComponent<ZiFei>();
        zifei.tousuButton = Node(go, "TousuButton");
        zifei.zifeiText = Add<Text>(go, "Zifei");
        zifei.zifeiTishi = new[] { Node(go, "Tishi1"), Node(go, "Tishi2"), Node(go, "Tishi3") };
        zifei.libaoButton = Add<Image>(go, "LibaoButton");
        zifei.buttonSprite = new[] { Resources.Load<Sprite>("Button/1"), Resources.Load<Sprite>("Button/2"), Resources.Load<Sprite>("Button/3") };
        zifei.ui = Node(go, "UI").transform;
        zifei.xiaYi = 100;
        go.SetActive(true);
        Host.Step();
        return zifei;
    }

    [Fact]
    public void ActivityGiftAddsGoldAndItemsAndSavesThem()
    {
        // The PDPackagePanel prefab from Resources gets its component and the close, grid and
        // effect children it looks up before Boot.
        GameObject package = (GameObject)Resources.Load("PigDream/NewUIPanel/PDPackagePanel", typeof(GameObject));
        package.AddComponent<PDPackagePanel>();
        Node(package, "Bg/Close");
        Add<GridItem>(package, "Bg/ScrollRect/Grid").prepab = new GameObject("Item");
        Node(package, "AchievementEffect");
        Node(package, "Success");
        Player player = Boot();
        int gold = player.gold;

        // "500002:100" adds 100 gold and "500006:2" adds two of item 500006; both reach the save.
        UICommunicator.instance.ActivityGift("500002:100");
        UICommunicator.instance.ActivityGift("500006:2");

        GameData saved = Saved();
        Assert.Equal(gold + 100, player.gold);
        Assert.Equal(gold + 100, saved.gold);
        Assert.Equal(2, Count(player.itemID, player.itemNum, 500006));
        Assert.Equal(2, Count(saved.itemID, saved.itemNum, 500006));
    }

    [Fact]
    public void ActivityGiftOutsideTheListOrMalformedChangesNothing()
    {
        Player player = Boot();
        int gold = player.gold;
        int[] items = (int[])player.itemID.Clone();

        // 500001 is outside the accepted IDs, and the other messages lack a count, give a count
        // that isn't a number, or carry an extra field; none changes gold or the item IDs.
        foreach (string message in new[] { "500001:5", "500002", "500002:many", "500002:1:2", "" })
        {
            UICommunicator.instance.ActivityGift(message);
        }

        Assert.Equal(gold, player.gold);
        Assert.Equal(items, player.itemID);
    }

    [Fact]
    public void MusicOffStopsItAndOnPlaysIt()
    {
        Player player = Boot();
        player._Music.clip = Resources.Load<AudioClip>("Music/MainBgm");
        player._Music.Play();

        UICommunicator.instance.TurnOffMusic("1");
        Assert.False(player._Music.isPlaying);
        Assert.True(player.StopMusic);

        UICommunicator.instance.TurnOnMusic("0");
        Assert.True(player._Music.isPlaying);
        Assert.False(player.StopMusic);
    }

    [Fact]
    public void PauseStopsTimeAndContinueRestoresIt()
    {
        Boot();

        UICommunicator.instance.GamePause("");
        Assert.Equal(0f, Time.timeScale);

        // Continue puts back the scale that Pause saved, 1 here.
        UICommunicator.instance.GameContinue("");
        Assert.Equal(1f, Time.timeScale);

        // A second pause before the continue keeps the scale the first one saved.
        UICommunicator.instance.GamePause("");
        UICommunicator.instance.GamePause("");
        UICommunicator.instance.GameContinue("");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ContinueInBattleKeepsThePauseWhileTheGiftPanelIsOpen()
    {
        Boot();
        GiftPanel();
        LoadScene("1001");

        UICommunicator.instance.GamePause("");
        UIManager.Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel").Show();
        UICommunicator.instance.GameContinue("");

        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SilentUserFlagIsSavedWithLaterChanges()
    {
        Player player = Boot();
        new GameObject("AchievementStatic").AddComponent<AchievementStatic>();

        UICommunicator.instance.WoSilentUserCheck("2");
        player.gold += 100;
        player.Savedata();

        Assert.Equal(player.gold, Saved().gold);
        // The flag from the earlier message is still in the later save, as the entry "17:2" in
        // SpecialPacks, next to the changed gold.
        Assert.Contains("17:2", Saved().SpecialPacks);
    }

    [Fact]
    public void ComplaintSwitchShowsTheSceneButton()
    {
        Player player = Boot();
        SDKEvent sdk = new GameObject("SDKEvent").AddComponent<SDKEvent>();
        LoadScene("MainUI");
        ZiFei zifei = BuildZiFei();
        // The complaint button starts hidden, so the later assert shows that the switch turned it
        // on.
        Assert.False(zifei.tousuButton.activeSelf);

        sdk.IsTouSuShow("true");

        Assert.True(player.TousuShow);
        Assert.True(zifei.tousuButton.activeSelf);
    }

    [Fact]
    public void ComplaintSwitchInLoadingLooksUpNoZiFei()
    {
        Player player = Boot();
        SDKEvent sdk = new GameObject("SDKEvent").AddComponent<SDKEvent>();
        // No ZiFei is built in the Loading scene; the switch still sets TousuShow.
        LoadScene("Loading");

        sdk.IsTouSuShow("true");

        Assert.True(player.TousuShow);
    }

    [Fact]
    public void PriceAndGiftButtonSwitchesApplyThroughZiFei()
    {
        Boot();
        SDKEvent sdk = new GameObject("SDKEvent").AddComponent<SDKEvent>();
        LoadScene("MainUI");
        ZiFei zifei = BuildZiFei();
        Assert.Equal(1f, zifei.zifeiText.color.a);

        // Alpha 0.5 goes to the price text. ZiFei key 2 shows the second hint and hides the first.
        // Button key 3 picks buttonSprite[2]. Touch key 2 moves UI down by xiaYi to y = -100, and
        // touch key 1 puts it back at 0.
        sdk.IsDiaphaneity("0.5");
        sdk.IsZiFeiKey("2");
        sdk.IsLibaoButtonKey("3");
        sdk.IsLibaoButtonTouchKey("2");

        Assert.Equal(0.5f, zifei.zifeiText.color.a);
        Assert.False(zifei.zifeiTishi[0].activeSelf);
        Assert.True(zifei.zifeiTishi[1].activeSelf);
        Assert.Same(zifei.buttonSprite[2], zifei.libaoButton.sprite);
        Assert.Equal(-100f, zifei.ui.localPosition.y);

        sdk.IsLibaoButtonTouchKey("1");
        Assert.Equal(0f, zifei.ui.localPosition.y);
    }

    [Fact]
    public void ActivityRewardPutsItsItemInTheBag()
    {
        Player player = Boot();
        SDKHuoDong huodong = new GameObject("SDKHuoDong").AddComponent<SDKHuoDong>();

        huodong.HuoDongItem3("2");

        Assert.Equal(2, Count(player.itemID, player.itemNum, 500025));
        Assert.Equal(2, Count(Saved().itemID, Saved().itemNum, 500025));
    }

    [Fact]
    public void OlderGiftResultGrantsThePackOnlyWhenPaid()
    {
        Player player = Boot();
        PremptLerp tishi = BuildLiBao("LiBao12");
        GameObject popup = GameObject.Find("LiBao/LiBao12");
        LiBaoOk_12 ok = new GameObject("LiBaoOk_12").AddComponent<LiBaoOk_12>();
        int zuan = player.zuan;

        // A "false" result grants nothing and leaves the popup open.
        ok.OnLibao12("false");
        Assert.Equal(zuan, player.zuan);
        Assert.True(popup.activeSelf);

        // A "true" result adds 300 zuan, saves them, hides LiBao12 and shows the Tishi message
        // with its text.
        ok.OnLibao12("true");

        Assert.Equal(zuan + 300, player.zuan);
        Assert.Equal(zuan + 300, Saved().zuan);
        Assert.False(popup.activeSelf);
        Assert.True(tishi.gameObject.activeSelf);
        Assert.Equal("购买成功", tishi.text.text);
    }

    [Fact]
    public void OlderGiftResultInTheLevelMapStartsTheChosenLevel()
    {
        Player player = Boot();
        LoadScene("GuanKa");
        BuildLiBao("LiBao7");
        LiBaoOk_7 ok = new GameObject("LiBaoOk_7").AddComponent<LiBaoOk_7>();
        int potions = Count(player.itemID, player.itemNum, 500006);
        // UpGuankaID 3 stands for the level picked on the map. The paid pack adds ten of item
        // 500006, then starts that level: GuankaID 3, loadingname "1003", and the Loading scene
        // after one step.
        player.UpGuankaID = 3;

        ok.OnLibao7("true");
        Host.Step();

        Assert.Equal(potions + 10, Count(player.itemID, player.itemNum, 500006));
        Assert.Equal(3, player.GuankaID);
        Assert.Equal("1003", player.loadingname);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void PaidHeroUnlockInTheMainMenuClosesTheUnlockPopup()
    {
        Player player = Boot();
        LoadScene("MainUI");
        BuildLiBao("LiBao4");
        new GameObject("AchievementStatic").AddComponent<AchievementStatic>();
        GameObject jiesuo = new GameObject("MainJieSuo");
        jiesuo.AddComponent<CloseJieSuoButton>();
        // The role view is left inactive with its widgets wired directly: its Awake binds the role panel.
        GameObject view = new GameObject("InitUI");
        view.SetActive(false);
        LiBaoOk_4 ok = view.AddComponent<LiBaoOk_4>();
        ok.wlw = view.AddComponent<UpDataWLW>();
        Wire(ok.wlw);

        // Paying sets Roledata[2].Role_suo in memory and in the save, and the MainJieSuo object
        // ends inactive.
        ok.OnLibao4("true");

        Assert.True(player.Roledata[2].Role_suo);
        Assert.True(Saved().roledata[2].Role_suo);
        Assert.False(jiesuo.activeSelf);
    }
}
