/*
 * Sets cleared levels with SetGuanKaType and, where needed, SetXinShou, builds the map by hand,
 * and fills private text fields by reflection. A level's state is read from which of its marker
 * objects is active. The map lays out levels nine to a row, named Row1, Row2 and so on. The
 * loadout test follows items from AddItem through the bag grid into player.selected, and then into
 * buffNumber and buffID when scene 1001 loads.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UiTree;

/// <summary>
/// The level map, starting a level through the loading screen, and the battle loadout.
/// The scenes are not written, so each test builds the objects the scripts look up.
/// </summary>
public class LevelSelectTests : GameTest
{
    /// <summary>
    /// Kept by Map for the asserts: the grid that receives the rows, the Xinshou object, and the
    /// scroll whose position is checked.
    /// </summary>
    GameObject grid;
    GameObject xinshou;
    ScrollRect scroll;

    static void Set(object o, string field, object value)
    {
        // Fields are looked up by name among non-public instance fields; GetField returns null for
        // a name that isn't there, so a renamed field fails here.
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    /// <summary>The "GuanKa" scene's map: a scroll view whose grid holds a hidden row of nine levels.</summary>
    LevelSelectScrollView Map()
    {
        GameObject view = new GameObject("LevelSelect");
        scroll = view.AddComponent<ScrollRect>();
        // Starting at 1 lets the first test's check for 0 show that the map moved it.
        scroll.verticalNormalizedPosition = 1f;
        grid = Node(view, "Grid");
        GameObject row = Node(grid, "Row");
        GuanKaItem[] items = new GuanKaItem[9];
        for (int i = 0; i < 9; i++)
        {
            GuanKaItem item = items[i] = Add<GuanKaItem>(row, "Level" + i);
            item.Tonguanbtn = Node(item.gameObject, "Tonguan");
            item.UnlockMask = Node(item.gameObject, "Unlock");
            item.CurMaxbtn = Node(item.gameObject, "CurMax");
            item.CurGuankaSelectMark = Node(item.gameObject, "Select");
            Set(item, "TonguanbtnText", item.Tonguanbtn.AddComponent<Text>());
            Set(item, "UnlockMaskText", item.UnlockMask.AddComponent<Text>());
            Set(item, "CurMaxBtnText", item.CurMaxbtn.AddComponent<Text>());
        }
        Set(row.AddComponent<GuanKaItemPartent>(), "items", items);
        row.SetActive(false);

        xinshou = Node(view, "Xinshou");
        xinshou.AddComponent<IsXinshouEvent>().xinshou1 = Node(xinshou, "Tip");
        xinshou.SetActive(false);

        LevelSelectScrollView map = view.AddComponent<LevelSelectScrollView>();
        map.GridTrans = (RectTransform)grid.transform;
        map.itemprefab = row;
        map.CellSize = 1100f;
        map.xinshou = xinshou;
        return map;
    }

    GuanKaItem Level(int n)
    {
        // Level 99 is in Row(98 / 9 + 1) = Row11, child 98 % 9 = 8.
        return grid.transform.Find("Row" + ((n - 1) / 9 + 1)).GetChild((n - 1) % 9).GetComponent<GuanKaItem>();
    }

    static string State(GuanKaItem level)
    {
        // The markers are tested in this order, so a level with both CurMax and Tonguan active
        // counts as current.
        return level.CurMaxbtn.activeSelf ? "current" : level.Tonguanbtn.activeSelf ? "cleared" : level.UnlockMask.activeSelf ? "locked" : "none";
    }

    static Player ClearedUpTo(Player player, int last)
    {
        for (int id = 1; id <= last; id++)
        {
            player.SetGuanKaType(id);
        }
        return player;
    }

    [Fact]
    public void MapMarksClearedCurrentAndLockedLevelsAndSelectsTheLatest()
    {
        Player player = ClearedUpTo(Boot(), 4);
        // With SetXinShou called, the map selects the first uncleared level, 5; the next test
        // leaves it out and gets level 1.
        player.SetXinShou();
        Map();
        Host.Step();

        for (int n = 1; n <= 4; n++)
        {
            Assert.Equal("cleared", State(Level(n)));
            Assert.False(Level(n).CurGuankaSelectMark.activeSelf);
        }
        Assert.Equal("current", State(Level(5)));
        Assert.True(Level(5).CurGuankaSelectMark.activeSelf);
        Assert.Equal("locked", State(Level(6)));
        Assert.Equal("locked", State(Level(99)));
        Assert.Equal("99", Level(99).UnlockMask.GetComponent<Text>().text);
        Assert.Equal(0f, scroll.verticalNormalizedPosition);
        Assert.Equal(5, player.UpGuankaID);
        Assert.False(xinshou.activeSelf);
    }

    [Fact]
    public void DuringTheTutorialTheMapSelectsLevelOne()
    {
        Player player = ClearedUpTo(Boot(), 4);
        Map();
        Host.Step();

        Assert.Equal("current", State(Level(1)));
        Assert.True(Level(1).CurGuankaSelectMark.activeSelf);
        Assert.Equal(1, player.UpGuankaID);
        Assert.True(xinshou.activeSelf);
        Assert.False(xinshou.GetComponent<IsXinshouEvent>().xinshou1.activeSelf);
    }

    [Fact]
    public void PickingLevelThreeStartsItThroughTheLoadingScreen()
    {
        Player player = ClearedUpTo(Boot(), 4);
        player.SetXinShou();
        Sounds();
        GameObject menu = MainPanel();
        UIManager.Instance.CreateUIManagerPanel<PDMainPanel>("PDMainPanel");
        Host.Step();

        Click(menu.transform, "Button");
        Host.Step();
        Assert.Equal("GuanKa", Application.loadedLevelName);

        Map();
        GoGame start = new GameObject("Start").AddComponent<GoGame>();
        Host.Step();
        // Picking level 3 moves the select mark off level 5 and sets UpGuankaID; OnGame then
        // copies it to GuankaID and to the save.
        Level(3).SelectClick();
        Assert.True(Level(3).CurGuankaSelectMark.activeSelf);
        Assert.False(Level(5).CurGuankaSelectMark.activeSelf);
        Assert.Equal(3, player.UpGuankaID);

        start.OnGame();
        Assert.Equal(3, player.GuankaID);
        Assert.Equal(3, Saved().GuankaID);
        Host.Step();
        Assert.Equal("Loading", Application.loadedLevelName);

        GameObject screen = new GameObject("Loading");
        Loading loading = screen.AddComponent<Loading>();
        loading.progress = Add<Slider>(screen, "Progress");
        loading.progressValue = Add<Text>(screen, "Value");
        // Three seconds of frames let the loading screen finish and load 1003, the scene for level
        // 3.
        Host.Run(3f);
        Assert.Equal("1003", Application.loadedLevelName);
    }

    [Fact]
    public void LoadoutPicksBattleItemsFromTheBagAndTheLevelShowsThem()
    {
        Player player = Boot();
        // Four items go in the bag, but the loadout grid lists only 500004, 500007 and 500011.
        player.AddItem(500029, 1);
        player.AddItem(500004, 2);
        player.AddItem(500007, 1);
        player.AddItem(500011, 3);
        Application.LoadLevel("GuanKa");
        Host.Step();
        ItemDateTiShi detail = Bag();
        GridItem grid = detail.gridItem;
        GameObject bag = Panel("PDPackagePanel");
        new GameObject("Achievement").AddComponent<AchievementStatic>();
        // The map's three loadout slots, with the popups of the slot bar (0) and of the open bag (1).
        ChoiceItem slots = new GameObject("ChoiceItem").AddComponent<ChoiceItem>();
        Wire(slots, 3);
        Host.Step();
        Assert.False(slots.image[0].gameObject.activeSelf);

        slots.OnClick1();
        Assert.True(bag.activeSelf);
        Assert.Equal(new[] { 500004, 500007, 500011 }, new[] { grid.item[0].it.ID, grid.item[1].it.ID, grid.item[2].it.ID });
        Assert.Equal(0, grid.item[3].itemNum);
        // Slot 1 takes the second grid entry, 500007; using it closes the bag, keeps the map out
        // of battle and shows count 1 on the slot.
        grid.item[1].OnClick();
        Assert.True(detail.useButton.activeSelf);
        detail.OnClickUseButton();
        Assert.Equal(500007, player.selected[0]);
        Assert.False(bag.activeSelf);
        Assert.False(player.isBattle);
        Assert.True(slots.image[0].gameObject.activeSelf);
        Assert.Equal("1", slots.text[0].text);

        // With 500007 already chosen, the grid for slot 3 no longer has it at index 1; 500011 is
        // there now.
        slots.OnClick3();
        Assert.Equal(500011, grid.item[1].it.ID);
        grid.item[0].OnClick();
        detail.OnClickUseButton();
        Assert.Equal(500004, player.selected[2]);
        Assert.Equal("2", slots.text[2].text);

        // Clicking a filled slot empties it: selected[0] goes back to 0 and its image hides.
        slots.OnClick1();
        Assert.Equal(0, player.selected[0]);
        Assert.False(slots.image[0].gameObject.activeSelf);

        // Opening slot 2 and closing the bag without a choice stays in GuanKa with isBattle false
        // and choice -1.
        slots.OnClick2();
        detail.OnClickColse();
        Host.Step();
        Assert.Equal("GuanKa", Application.loadedLevelName);
        Assert.False(player.isBattle);
        Assert.Equal(-1, player.choice);

        Application.LoadLevel("1001");
        Host.Step();
        // Only slot 3 holds an item, 500004 with count 2. In battle it fills the first buff button
        // as buff 1 with count 2, and the other two buttons stay hidden.
        InitBuff buffs = BattleScene.ItemSlots();
        Host.Step();
        Assert.True(buffs.buffbutton[0].activeSelf);
        Assert.Equal("2", buffs.itemnum[0].text);
        Assert.Equal(2, player.buffNumber[0]);
        Assert.Equal(1, player.buffID[0]);
        Assert.False(buffs.buffbutton[1].activeSelf);
        Assert.False(buffs.buffbutton[2].activeSelf);
    }
}
