using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
    [Fact]
    public void MissingCellsComeBackEmptyAndTheHeaderBoundsTheColumns()
    {
        LoadGuanka table = new GameObject("t").AddComponent<LoadGuanka>();
        Host.Step();

        Assert.Equal("1001", table.GetDataByRowAndCol(1, 1));
        Assert.Equal(string.Empty, table.GetDataByRowAndCol(500, 0));
        Assert.Equal(string.Empty, table.GetDataByRowAndCol(1, 10));
    }

    [Fact]
    public void GemRowsStopBeforeTheTrailingLineBreak()
    {
        LoadMoJingData table = new GameObject("t").AddComponent<LoadMoJingData>();
        Host.Step();

        Assert.Equal(7, table.GetSize());
        Assert.Equal("\n", table.GetDataByRowAndCol(6, 0));
    }
}
