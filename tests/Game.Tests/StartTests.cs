/*
 * Checks what the first and later boots of the game leave behind: the data tables loaded into the
 * Player, the save written on first start and read back on the next, and the UI built at start.
 * Each test begins with Boot(), which yields the Player these checks read.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartLoadsTheTablesAndSavesTheHeroes()
    {
        Player player = Boot();

        // Each table list is indexed from zero, so entry 98 holds the row with id 99.
        Assert.Equal(99, player.guankadate[98].id);
        Assert.Equal("1003", player.guankadate[2].guankaName);
        Assert.Equal(503, player.skilldate[14].ID);
        Assert.Equal(144, player.achievementDate[143].id);
        Assert.Equal(1005, player.roleinfo[4].role_id);
        Assert.Equal(100, player.Roledata[0].data.role_Atk);
        Assert.Equal(50, player.BuffDatas.Count);
        Assert.Equal(5, player.mojingdatas.Count);
        Assert.Equal(500043, player.itemDate[42].ID);

        // A table answers its own rows: the text of a row, and nothing past the end of the file's last, empty row.
        LoadWLWData wlw = GameObject.Find("LoadTXT").GetComponent<LoadWLWData>();
        Assert.Equal("\n1,100,100,20,1000,0.1,0.05", wlw.GetName(1));
        Assert.Equal(string.Empty, wlw.GetDataByRowAndCol(wlw.GetSize() - 1, 3));

        GameData saved = Saved();
        Assert.True(saved.roleType);
        Assert.Equal(1005, saved.roleinfo[4].role_id);
        Assert.Equal(1000, saved.roledata[0].data.role_hp);
        Assert.True(saved.roledata[0].Role_suo);
        Assert.False(saved.roledata[1].Role_suo);
    }

    [Fact]
    public void SecondStartReadsBackTheSave()
    {
        // The gold is added in one boot and read in the next, after Host.Reset(), so 250 can only
        // come from the save.
        Boot().AddGold(250);
        Host.Reset();

        Player player = Boot();

        Assert.Equal(250, player.gold);
        Assert.True(player.roleType);
        Assert.Equal(1001, player.roleinfo[0].role_id);
    }

    [Fact]
    public void StartBuildsTheUiAndTheHostListener()
    {
        Boot();

        GameObject ui = GameObject.Find("PDUIPanel");
        // The main panel exists but starts hidden.
        Assert.False(ui.transform.Find("PDMainPanel").gameObject.activeSelf);
        Assert.NotNull(ui.transform.Find("GameStartPanel"));
        Assert.NotNull(UICommunicator.instance);
    }
}
