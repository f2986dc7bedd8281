/*
 * Checks shop purchases and bag item use against diamonds, gold, hero stats, the prompt text and
 * the saved game. OpenShop and OpenBag build the panels through UIManager and return the component
 * whose premptLerp carries the prompt. Bag writes the save before Boot, so the booted player loads
 * that bag. Goods reads a row by index from one of the shop's tab grids.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopBagTests : GameTest
{
    /// <summary>The shop panel as InitMain sets it up: its goods rows cloned into the four tabs.</summary>
    static ShopStore OpenShop()
    {
        ShopStore store = UiTree.Shop();
        // The store comes from UiTree.Shop and is returned so the tests can reach its grids after
        // UpdateStoreJustOnce fills them.
        UIManager.Instance.CreateUIManagerPanel<PDShopPanel>("PDShopPanel").UpdateStoreJustOnce();
        return store;
    }

    static ShopItem Goods(GameObject grid, int row)
    {
        return grid.transform.GetChild(row).GetComponent<ShopItem>();
    }

    /// <summary>The bag panel opened from the main screen; the first slot is selected.</summary>
    static ItemDateTiShi OpenBag()
    {
        // Achievements are built before the bag; the returned pane handles the Use button.
        UiTree.Achievements();
        ItemDateTiShi pane = UiTree.Bag();
        UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel").Show();
        return pane;
    }

    /// <summary>A save whose bag holds item in slot 0 and, when full, the battle item 500004 in the rest.</summary>
    void Bag(int item, bool full = false, int zuan = 0)
    {
        // Every test that calls Bag calls it before Boot, so the player loads this bag.
        UiTree.WriteSave(SaveFile, g =>
        {
            g.zuan = zuan;
            // A full bag has 48 slots filled: item in slot 0 and 500004 in slots 1 to 47, each
            // with count 1. Otherwise only slot 0 is filled.
            for (int i = 0; i < (full ? 48 : 1); i++)
            {
                g.itemID[i] = i == 0 ? item : 500004;
                g.itemNum[i] = 1;
            }
        });
    }

    [Fact]
    public void DiamondsBuyAGoodsRowIntoTheBag()
    {
        Player player = Boot();
        player.AddZuan(15);
        ShopStore store = OpenShop();

        // Row 0 of the fighting tab costs 10 diamonds, so 15 drops to 5 and 500004 lands in slot
        // 0.
        Goods(store.fightingGrid, 0).OnClick();

        Assert.Equal(5, player.zuan);
        Assert.Equal(1, player.FingItemNum(500004));
        Assert.Equal("获得1个I500004", store.premptLerp.text.text);
        GameData saved = Saved();
        Assert.Equal(5, saved.zuan);
        Assert.Equal(500004, saved.itemID[0]);
        Assert.Equal(1, saved.itemNum[0]);
    }

    [Fact]
    public void TooFewDiamondsOrAMoneyTierOpenTheDiamondGift()
    {
        Player player = Boot();
        player.AddZuan(5);
        ShopStore store = OpenShop();
        GameObject gift = UiTree.GiftPanel();
        Image title = gift.transform.Find("Content/biaoti").GetComponent<Image>();

        // With 5 diamonds row 0 is refused and the diamond gift opens with title11. Diamond tab
        // row 1 then switches the gift to title12 and spends nothing.
        Goods(store.fightingGrid, 0).OnClick();

        Assert.Equal("钻石不足!", store.premptLerp.text.text);
        Assert.True(gift.activeSelf);
        Assert.Equal("title11", title.overrideSprite.name);

        Goods(store.diamondGrid, 1).OnClick();

        Assert.Equal("title12", title.overrideSprite.name);
        Assert.Equal(5, player.zuan);
        Assert.Equal(0, player.FingItemNum(500004));
        Assert.Equal(5, Saved().zuan);
    }

    [Fact]
    public void AFullBagRefusesANewItemButStacksOneItHolds()
    {
        Bag(500004, full: true, zuan: 100);
        Player player = Boot();
        ShopStore store = OpenShop();

        // Row 1 (500005) needs a free slot and is refused. Row 0 (500004) stacks onto slot 47 for
        // 10 of the 100 diamonds.
        Goods(store.fightingGrid, 1).OnClick();

        Assert.Equal("物品栏已满！", store.premptLerp.text.text);
        Assert.Equal(0, player.FingItemNum(500005));
        Assert.Equal(100, player.zuan);

        Goods(store.fightingGrid, 0).OnClick();

        Assert.Equal(90, player.zuan);
        Assert.Equal(2, Saved().itemNum[47]);
    }

    [Fact]
    public void AHeroBoostRaisesAnUnlockedHeroAndIsUsedUp()
    {
        Bag(500029);
        Player player = Boot();
        RoleData before = player.Roledata[0];
        ItemDateTiShi pane = OpenBag();

        // Boost 500029 adds 10 attack, 5 armor and 100 hp to Roledata[0], and slot 0 is emptied to
        // -1.
        pane.OnClickUseButton();

        Assert.Equal(before.data.role_Atk + 10, player.Roledata[0].data.role_Atk);
        Assert.Equal(before.data.role_Armor + 5, player.Roledata[0].data.role_Armor);
        Assert.Equal(before.data.role_hp + 100, player.Roledata[0].data.role_hp);
        Assert.Equal("永久增加猪猪侠攻击10点，防御5点，生命100点", pane.premptLerp.text.text);
        GameData saved = Saved();
        Assert.Equal(before.data.role_Atk + 10, saved.roledata[0].data.role_Atk);
        Assert.Equal(before.data.role_hp + 100, saved.roledata[0].data.role_hp);
        Assert.Equal(-1, saved.itemID[0]);
    }

    [Fact]
    public void ABoostForALockedHeroChangesNothingAndIsKept()
    {
        // 500030 targets Roledata[3], still locked after boot, so stats stay the same and the item
        // is kept.
        Bag(500030);
        Player player = Boot();
        int atk = player.Roledata[3].data.role_Atk;
        ItemDateTiShi pane = OpenBag();

        pane.OnClickUseButton();

        Assert.Equal("该人物还没有解锁!", pane.premptLerp.text.text);
        Assert.Equal(atk, player.Roledata[3].data.role_Atk);
        Assert.Equal(atk, Saved().roledata[3].data.role_Atk);
        Assert.Equal(1, player.FingItemNum(500030));
    }

    [Fact]
    public void AFixedBoxPaysItsGold()
    {
        Bag(500027);
        Player player = Boot();
        ItemDateTiShi pane = OpenBag();

        // Box 500027 pays 1000 gold onto zero gold and empties slot 0.
        pane.OnClickUseButton();

        Assert.Equal(1000, player.gold);
        Assert.Equal("获得1000个金币", pane.premptLerp.text.text);
        GameData saved = Saved();
        Assert.Equal(1000, saved.gold);
        Assert.Equal(-1, saved.itemID[0]);
    }

    [Fact]
    public void ARandomBoxGivesOneOfItsItems()
    {
        Bag(500028);
        Player player = Boot();
        ItemDateTiShi pane = OpenBag();

        // The box in slot 0 is replaced by one item, either 500004 or 500007.
        pane.OnClickUseButton();

        GameData saved = Saved();
        Assert.Contains(saved.itemID[0], new[] { 500004, 500007 });
        Assert.Equal(1, saved.itemNum[0]);
        Assert.Equal(0, player.FingItemNum(500028));
        Assert.StartsWith("获得1个I5000", pane.premptLerp.text.text);
    }

    [Fact]
    public void ARandomBoxIsKeptWhenTheBagIsFull()
    {
        Bag(500028, full: true);
        Player player = Boot();
        ItemDateTiShi pane = OpenBag();

        // With no free slot the box is not opened and stays in slot 0.
        pane.OnClickUseButton();

        Assert.Equal("物品栏已满！", pane.premptLerp.text.text);
        Assert.Equal(1, player.FingItemNum(500028));
        Assert.Equal(500028, Saved().itemID[0]);
    }
}
