/*
 * Boots from a save that records slot 0 as claimed on a chosen date, then shows the main menu. A
 * date one day back unlocks slot 1 but not slot 2, opens the check-in panel and writes the unlock
 * and today's date to the save. Today's date changes none of these.
 */
using System;
using UnityEngine;
using Xunit;

public class CheckDayTests : GameTest
{
    /// <summary>A player past the tutorial who claimed the first slot on lastCheckIn.</summary>
    void CheckedIn(DateTime lastCheckIn)
    {
        UiTree.WriteSave(SaveFile, g =>
        {
            g.Xinshou = true;
            g.Xinshou2 = true;
            g.LastYear_Checkday = lastCheckIn.Year;
            g.LastMouth_Checkday = lastCheckIn.Month;
            g.LastDay_Checkday = lastCheckIn.Day;
            // Slot 0 is both unlockable and claimed, so index 1 is the next slot, the one both
            // tests check.
            g.CheckDayCanGet[0] = true;
            g.CheckDayGeted[0] = true;
        });
    }

    /// <summary>The main menu shown as InitMain shows it, with the check-in panel it may open.</summary>
    static GameObject ShowMainMenu()
    {
        UiTree.MainPanel();
        // The panel with its close button and prompt is built before PDMainPanel's Show, so it
        // exists when showing the menu decides whether to open it.
        GameObject checkDay = UiTree.Panel<PDCheckDayPanel>("PDCheckDayPanel");
        UiTree.Node(checkDay, "BG/Btn_Close");
        UiTree.Prompt(checkDay, "BG/Prompt");
        UIManager.Instance.CreateUIManagerPanel<PDMainPanel>("PDMainPanel").Show();
        return checkDay;
    }

    [Fact]
    public void ADayAfterTheLastCheckInUnlocksTheNextSlotAndOpensThePanel()
    {
        DateTime today = DateTime.Today;
        CheckedIn(today.AddDays(-1));
        Player player = Boot();

        GameObject checkDay = ShowMainMenu();

        Assert.True(player.CheckDayCanGet[1]);
        Assert.False(player.CheckDayCanGet[2]);
        Assert.True(checkDay.activeSelf);
        GameData saved = Saved();
        Assert.True(saved.CheckDayCanGet[1]);
        Assert.Equal(new DateTime(saved.LastYear_Checkday, saved.LastMouth_Checkday, saved.LastDay_Checkday), today);
    }

    [Fact]
    public void TheSameDayUnlocksNothing()
    {
        CheckedIn(DateTime.Today);
        Player player = Boot();

        GameObject checkDay = ShowMainMenu();

        Assert.False(player.CheckDayCanGet[1]);
        Assert.False(checkDay.activeSelf);
        Assert.False(Saved().CheckDayCanGet[1]);
    }
}
