using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void LevelAndHeroProgressReachTheSaveFile()
    {
        Player player = Boot();

        // The last stage's clear is saved.
        player.SetGuanKaType(99);
        Assert.True(Saved().guanka[98].tongguan);

        // A new cycle starts again from stage 1.
        player.SetGuankaID(5);
        player.SetGuankaID(100);
        Assert.Equal(1, Saved().GuankaID);
        Assert.Equal(1.5f, Saved().GuankaCoefficient);

        // A level-up keeps the new level and the experience left over.
        Assert.True(player.AddWLWExp(0, 250));
        Assert.Equal(2, Saved().roledata[0].Role_lv);
        Assert.Equal(50, Saved().roledata[0].Role_exp);
    }
}
