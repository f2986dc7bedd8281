/*
 * Each test boots the game, builds the objects one screen needs, drives them through clicks and
 * host steps, and checks texts, active states and player fields. MainMenu gives InitMain its hero
 * view and per-hero idle timers, which the animation test overwrites. That test finds a new idle
 * by a rising edge of either idle flag and measures the gap to the previous one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UiTree;

/// <summary>
/// Title, loading screen, main menu and its settings, about and complaint panels. The scenes and
/// panel prefabs are built here with the names, components and wired fields their code looks up.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void TitleStartGoesThroughTheLoadingScreenToTheMainMenu()
    {
        Player player = Boot();
        GameObject title = new GameObject("Title");
        Button start = title.AddComponent<Button>();
        // XianZhi keeps the start button disabled at first; after 0.35 s of frames it is enabled.
        title.AddComponent<XianZhi>().kaishi = start;
        Host.Step();
        Assert.False(start.interactable);
        Host.Run(0.35f);
        Assert.True(start.interactable);

        // OutScenes goes to Loading with MainUI set as the scene to load next.
        title.AddComponent<KaiShiGame>().OutScenes();
        Host.Step();
        Assert.Equal("MainUI", player.loadingname);
        Assert.Equal("Loading", Application.loadedLevelName);

        GameObject screen = new GameObject("Loading");
        Loading loading = screen.AddComponent<Loading>();
        loading.progress = Add<Slider>(screen.transform, "Slider");
        loading.progressValue = Add<Text>(screen.transform, "Text");
        // After one second the loading screen is still up; after two it has loaded MainUI with the
        // bar full.
        Host.Run(1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(1f);
        Assert.Equal("MainUI", Application.loadedLevelName);
        Assert.Equal("100%", loading.progressValue.text);
        Assert.Equal(1f, loading.progress.value);
    }

    [Fact]
    public void MainMenuShowsTheFiguresAndTheCurrentHero()
    {
        Player player = Boot();
        player.Xinshou = true;
        player.player_lv = 2;
        player.player_exp = 50;
        player.gold = 25000;
        player.zuan = 30;
        MainMenu();
        Host.Step();

        Transform main = Panel("PDMainPanel").transform;
        Assert.Equal("2", main.Find("LV/LV_Number").GetComponent<Text>().text);
        // 25000 gold is shown shortened as 2.50 with a suffix, while 10000 is still written out in
        // full.
        Assert.Equal("2.50万", main.Find("Gold/Gold_Number").GetComponent<Text>().text);
        Assert.Equal("30", main.Find("Zuan/Zuan_Number").GetComponent<Text>().text);
        // Level 2 with 50 experience shows 25.0% and a quarter-filled bar, so the bar's full
        // amount at level 2 is 200.
        Assert.Equal("25.0%", main.Find("JingYan/Text").GetComponent<Text>().text);
        Assert.Equal(0.25f, main.Find("JingYan/Exp_tiao").GetComponent<Image>().fillAmount);
        // GameObject.Find skips inactive objects, so the current hero's W1001 is active and W1002
        // is not.
        Assert.NotNull(GameObject.Find("scene/Roles/W1001"));
        Assert.Null(GameObject.Find("scene/Roles/W1002"));

        player.gold = 10000;
        // InitUI refreshes the shown figures when called.
        InitMain.Instance.InitUI();
        Assert.Equal("10000", main.Find("Gold/Gold_Number").GetComponent<Text>().text);
    }

    [Fact]
    public void BrowsingHeroesWrapsAroundAndOffersTheLockedOnes()
    {
        Player player = Boot();
        player.Xinshou = true;
        player.Xinshou2 = true;
        SoundsControl sounds = MainMenu();
        Host.Step();
        Transform main = Panel("PDMainPanel").transform;

        // ButtonYou steps to 1002, which is locked here, so the unlock button replaces the start
        // button; the click plays OnClick on the second audio source.
        Click(main, "ButtonYou");
        Assert.Equal(1002, player.player_roleID);
        Assert.True(main.Find("JieSuoButton").gameObject.activeSelf);
        Assert.False(main.Find("Button").gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("scene/Roles/W1002"));
        Assert.Null(GameObject.Find("scene/Roles/W1001"));
        Assert.Equal("OnClick", sounds.audioSource2.clip.name);
        Assert.True(sounds.audioSource2.isPlaying);

        // Four more clicks go 1003, 1004, 1005 and wrap back to 1001.
        for (int i = 0; i < 4; i++)
        {
            Click(main, "ButtonYou");
        }
        Assert.Equal(1001, player.player_roleID);
        Assert.False(main.Find("JieSuoButton").gameObject.activeSelf);
        Assert.True(main.Find("Button").gameObject.activeSelf);

        // The left button wraps the other way, from 1001 to 1005.
        Click(main, "ButtonZhuo/Image");
        Assert.Equal(1005, player.player_roleID);
    }

    [Fact]
    public void OneIdleAnimationLoopRunsOnTheHeroStartedLast()
    {
        Player player = Boot();
        player.Xinshou = true;
        player.Xinshou2 = true;
        MainMenu();
        InitMain init = InitMain.Instance;
        init.idie1Time = new float[] { 100f, 1f, 1f, 1f, 1f };
        init.idie2Time = new float[] { 100f, 1f, 1f, 1f, 1f };
        Host.Step();

        // The gift-set offer shows the last locked hero below the index: 1003.
        init.TaoZhuang(3);
        // ation is indexed by hero ID minus 1001, so 1003 is ation[2].
        Animator hero = init.ation[2];
        Assert.Equal(1003, player.NewQieHuanID);
        Assert.True(Idle(hero));
        // Within 1.1 s the idle flags clear, and within a further 7.1 s they are set again.
        Assert.True(RunUntil(() => !Idle(hero), 1.1f, 1f / 60f));
        Assert.True(RunUntil(() => Idle(hero), 7.1f, 1f / 60f));

        for (int i = 0; i < 4; i++)
        {
            Click(Panel("PDMainPanel").transform, "ButtonYou");
        }
        // One loop idles 1 s and rests 4 to 7 s: the hero starts idling again at least 5 s later.
        hero = init.ation[player.player_roleID - 1001];
        float last = 0f;
        int starts = 0;
        bool was = Idle(hero);
        for (float t = 0f; t < 30f; t += 1f / 60f)
        {
            Host.Step(1f / 60f);
            // A false-to-true change marks a new idle start; its gap from the previous start must
            // exceed 4.9 s.
            if (Idle(hero) && !was)
            {
                Assert.True(t - last > 4.9f, "idle again after " + (t - last) + " s");
                last = t;
                starts++;
            }
            was = Idle(hero);
        }
        // Thirty seconds with gaps of 5 to 8 s leave room for at least three starts.
        Assert.True(starts >= 3);
    }

    [Fact]
    public void SettingsToggleTheMusicAndQuitOnlyThroughTheConfirm()
    {
        Player player = Boot();
        player.Xinshou = true;
        player._Music.clip = Resources.Load<AudioClip>("Music/MainBgm");
        MainMenu();
        Host.Step();
        // The settings and tip panels get the widgets their components look up before the settings
        // button is clicked.
        Transform set = Panel<PDSetPanel>("PDSetPanel").transform;
        Add<Toggle>(set, "Toggle");
        Add<Slider>(set, "Slider");
        Node(set, "Close");
        Node(set, "backGame");
        Transform tip = Panel<PDTipPanel>("PDTipPanel").transform;
        Node(tip, "BtnConfirm");
        Node(tip, "BtnCancel");
        Add<Text>(tip, "BtnConfirmSingel/Text");
        Add<Text>(tip, "JieShao/Text");

        Click(Panel("PDMainPanel").transform, "Button_SheZhi");
        Toggle toggle = set.Find("Toggle").GetComponent<Toggle>();
        // Each OnPointerClick flips the toggle: the first stops the music and disables the
        // listener, and the second plays the music again.
        toggle.OnPointerClick(null);
        Assert.True(player.StopMusic);
        Assert.False(player._Music.isPlaying);
        Assert.False(player._Listener.enabled);
        toggle.OnPointerClick(null);
        Assert.False(player.StopMusic);
        Assert.True(player._Music.isPlaying);

        // Without the host nobody answers how to quit, so the button shows nothing.
        Click(set, "backGame");
        Assert.False(tip.gameObject.activeSelf);

        SystemCaller caller = SingletonNoMono<SystemCaller>.Instance;
        // UnityExit, called directly here, opens the tip panel with its question text.
        caller.UnityExit();
        Assert.Equal("你真的要离开吗？", tip.Find("JieShao/Text").GetComponent<Text>().text);
        Click(tip, "BtnCancel");
        Assert.False(tip.gameObject.activeSelf);
        // Cancel closes the tip without quitting; a second UnityExit followed by Confirm requests
        // the quit.
        Assert.False(Host.QuitRequested);
        caller.UnityExit();
        Click(tip, "BtnConfirm");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void AboutAndComplaintShowTheHostsTexts()
    {
        Player player = Boot();
        player.Xinshou = true;
        Sounds();
        Transform about = Panel<PDAboutPanel>("PDAboutPanel").transform;
        Node(about, "GuanYu/Button_Close");
        Add<Text>(about, "GuanYu/Text");
        Transform complaint = Panel<PDComplaintPanel>("PDComplaintPanel").transform;
        Node(complaint, "Button_Close");
        Add<Text>(complaint, "Image (2)/Email");
        InputField content = Add<InputField>(complaint, "InputField");
        // Both fields hold text beforehand, so the asserts show that opening the complaint panel
        // clears them.
        Add<InputField>(complaint, "Number").text = "123";
        Node(complaint, "No/Image");
        Node(complaint, "OK/Image (1)");
        GameObject title = new GameObject("PDStartPanel");
        Node(title, "TousuButton");
        Node(title, "Image/GuanYu");
        title.AddComponent<PDStartPanel>();
        Host.Step();

        Click(title.transform, "Image/GuanYu");
        Assert.True(about.gameObject.activeSelf);
        // The about text comes from SystemCaller.AboutInfo.
        Assert.Equal(SingletonNoMono<SystemCaller>.Instance.AboutInfo(), about.Find("GuanYu/Text").GetComponent<Text>().text);
        Click(about, "GuanYu/Button_Close");
        Assert.False(about.gameObject.activeSelf);

        content.text = "too hard";
        Click(title.transform, "TousuButton");
        Assert.True(complaint.gameObject.activeSelf);
        Assert.Equal("service@support.example", complaint.Find("Image (2)/Email").GetComponent<Text>().text);
        Assert.Equal(string.Empty, content.text);
        Assert.Equal(string.Empty, complaint.Find("Number").GetComponent<InputField>().text);
    }

    // ---- the scenes and panels ----

    /// <summary>
    /// Loads MainUI and builds what InitMain and the main panel look up: the main and shop panels,
    /// the heroes under scene/Roles, the InitUI object with its hero view, and the click sounds.
    /// </summary>
    static SoundsControl MainMenu()
    {
        Application.LoadLevel("MainUI");
        Host.Step();
        SoundsControl sounds = Sounds();

        MainPanel();

        // A new day opens the check-in panel with the menu.
        GameObject check = Panel<PDCheckDayPanel>("PDCheckDayPanel");
        Prompt(check, "BG/Prompt");
        Node(check, "BG/Btn_Close");

        Shop();

        GameObject scene = new GameObject("scene");
        // Five heroes, W1001 to W1005, under scene/Roles; the browsing test wraps over these five.
        for (int i = 1; i <= 5; i++)
        {
            Add<Animator>(scene, "Roles/W100" + i);
        }
        // The hero view waits inactive: its Awake would take its widgets from the role panel.
        GameObject view = new GameObject("WLW");
        view.SetActive(false);
        UpDataWLW wlw = view.AddComponent<UpDataWLW>();
        Wire(wlw);

        GameObject ui = new GameObject("InitUI");
        // The tag is set before InitMain is added, so it is in place when the component starts.
        ui.tag = "InitUI";
        InitMain init = ui.AddComponent<InitMain>();
        init.wlw = wlw;
        // Both idle timers are 3 s for every hero; the idle test replaces them.
        init.idie1Time = new float[] { 3f, 3f, 3f, 3f, 3f };
        init.idie2Time = new float[] { 3f, 3f, 3f, 3f, 3f };
        return sounds;
    }

    static bool Idle(Animator hero)
    {
        return hero.GetBool("Daiji1") || hero.GetBool("Daiji2");
    }
}
