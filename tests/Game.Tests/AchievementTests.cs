/*
 * Drives the achievement flow through the game's own scripts. Kills are reported one at a time to
 * the shared AchievementStatic.instance, and both tests set up the popup with
 * UiTree.Achievements() before killing. The first test checks the progress states in the player's
 * achievement entries and the popup after time runs. The second wires an achievement panel by
 * hand, claims rows and checks the rewards, the row order and the save.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : GameTest
{
    /// <summary>
    /// Each kill is its own Set call with an amount of 1, so Kill(10) makes ten calls rather than
    /// one call of 10.
    /// </summary>
    static void Kill(int monsters)
    {
        for (int i = 0; i < monsters; i++)
        {
            AchievementStatic.instance.Set(AchievementNamespace.AchievementType.KillMonsterNum, 1);
        }
    }

    /// <summary>
    /// The achievement panel with its rows; the rows are refreshed as its OnShow does first (the
    /// rest of OnShow needs the main scene's InitMain).
    /// </summary>
    static AchievementSet OpenAchievements()
    {
        GameObject panel = UiTree.Panel<PDAchievePanel>("PDAchievePanel", "BG/Close");
        AchievementSet set = UiTree.Add<AchievementSet>(panel, "BG/Goods");
        set.otherGrid = UiTree.Node(panel, "BG/Goods/Other/Grid");
        set.fightingGrid = UiTree.Node(panel, "BG/Goods/Fighting/Grid");
        set.growUpGrid = UiTree.Node(panel, "BG/Goods/GrowUp/Grid");
        set.passThroughGrid = UiTree.Node(panel, "BG/Goods/PassThrough/Grid");
        set.premptLerp = UiTree.Prompt(panel, "BG/Prompt");
        set.text = UiTree.Add<Text>(panel, "BG/Zuan");
        // The row prefab gets its AchievementItem and child widgets before it is handed to the
        // set, because SetAchievement at the end fills the grids from it.
        GameObject row = UiTree.Prefab("Achievement");
        AchievementItem item = row.AddComponent<AchievementItem>();
        item.image = UiTree.Add<Image>(row, "Icon");
        item.name = UiTree.Add<Text>(row, "Name");
        item.progressBar = UiTree.Add<Image>(row, "Bar");
        item.progressBarText = UiTree.Add<Text>(row, "Bar/Text");
        item.numText = UiTree.Add<Text>(row, "Num");
        // The order is relied on: the claim test expects index 1 active while a reward waits and
        // index 2 after claiming.
        item.gamestate = new[] { UiTree.Node(row, "Doing"), UiTree.Node(row, "Claim"), UiTree.Node(row, "Claimed") };
        set.prefab = row;
        UIManager.Instance.CreateUIManagerPanel<PDAchievePanel>("PDAchievePanel");
        set.SetAchievement();
        return set;
    }

    static AchievementItem Row(AchievementSet set, string des)
    {
        // Single throws unless exactly one row in the fighting grid, inactive rows included, shows
        // that name. A duplicate or missing row therefore fails the test here.
        return set.fightingGrid.GetComponentsInChildren<AchievementItem>(true).Single(r => r.name.text == des);
    }

    [Fact]
    public void KillingTheTargetNumberReachesTheAchievementAndPopsItUp()
    {
        Player player = Boot();
        AchievementStatic popup = UiTree.Achievements();

        Kill(10);

        // The entries read 1 while under way, 2 once reached and 3 once claimed (see the claim
        // test). Ten kills reach the first entry only.
        Assert.Equal(2, player.achievementSaveInfo[0].isComplete);
        Assert.Equal(1, player.achievementSaveInfo[1].isComplete);
        // The popup is only checked after 1.5 s of run time; by then it must be shown with the
        // first name at full scale.
        Host.Run(1.5f);
        Assert.True(popup.success.activeSelf);
        Assert.Equal("A1", popup.text.text);
        Assert.Equal(Vector3.one, popup.success.transform.localScale);
    }

    [Fact]
    public void ClaimingPaysDiamondsGoldOrAnItemAndSinksTheRow()
    {
        Player player = Boot();
        UiTree.Achievements();
        Kill(30);
        AchievementSet set = OpenAchievements();

        // Thirty kills reach the first three entries. Together the three claims must pay 10
        // diamonds, 100 gold and one item 500004, the gold coming from A3.
        Row(set, "A1").OnClick();
        Row(set, "A2").OnClick();
        AchievementItem gold = Row(set, "A3");
        Assert.True(gold.gamestate[1].activeSelf);
        gold.OnClick();

        Assert.Equal(10, player.zuan);
        Assert.Equal(100, player.gold);
        Assert.Equal(1, player.FingItemNum(500004));
        Assert.Equal("获得100个I500002", set.premptLerp.text.text);
        Assert.True(gold.gamestate[2].activeSelf);
        // A claimed row is moved to the last sibling index of its grid.
        Assert.Equal(set.fightingGrid.transform.childCount - 1, gold.transform.GetSiblingIndex());
        // The save must match: the first three entries claimed (3), the fourth still under way
        // (1).
        GameData saved = Saved();
        Assert.Equal(10, saved.zuan);
        Assert.Equal(100, saved.gold);
        Assert.Equal(500004, saved.itemID[0]);
        Assert.All(saved.achievementSaveInfo.Take(3), a => Assert.Equal(3, a.isComplete));
        Assert.Equal(1, saved.achievementSaveInfo[3].isComplete);
    }
}
