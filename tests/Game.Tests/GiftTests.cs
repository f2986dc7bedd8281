/*
 * Drives the gift panel through UIManager's queue of pack offers and through billing results sent
 * to UICommunicator as the host would. A paid pack is granted by a matching OnBillingFinish after
 * its buy button is pressed, not by the press alone; a free pack is granted on its button.
 * GiftClickList drops zero IDs, shows the remaining packs one after another, and calls back once
 * after the last is closed or claimed. The last test ties the UICommunicator listener's lifetime
 * to PurchaseManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UiTree;

public class GiftTests : GameTest
{
    /// <summary>The gift panel, and the click sound its buttons play, started.</summary>
    static Transform GiftPanel()
    {
        Transform panel = UiTree.GiftPanel().transform;
        Sounds();
        Host.Step();
        return panel;
    }

    static string Title(Transform panel)
    {
        // The pack shown is read from the title sprite's name, e.g. title11 for pack 11.
        return panel.Find("Content/biaoti").GetComponent<Image>().overrideSprite.name;
    }

    [Fact]
    public void BuyingAPackGrantsItOnlyWhenTheHostBillsIt()
    {
        Player player = Boot();
        Transform panel = GiftPanel();
        GameObject test = new GameObject("GiftTest");
        // The nine image buttons named 1 to 9 exist before PDGiftTest is added, so they are in
        // place when it starts; clicking "1" opens pack 1.
        for (int i = 1; i <= 9; i++)
        {
            Node(test.transform, i.ToString(), typeof(Image));
        }
        test.AddComponent<PDGiftTest>();

        Click(test.transform, "1");
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("title1", Title(panel));
        Click(panel, "Content/Button_Buy");
        // Half a second with no billing result grants nothing.
        Host.Run(0.5f);
        Assert.Equal(0, player.gold);

        // Neither of these results grants gold or closes the panel.
        UICommunicator.instance.OnBillingFinish("PAY001@00000000000000000000");
        UICommunicator.instance.OnBillingFinish("PAY002@20240101000000000001");
        Assert.Equal(0, player.gold);
        Assert.True(panel.gameObject.activeSelf);

        Click(panel, "Content/Button_Buy");
        Host.Step();
        // The second PAY001 result repeats the first: gold ends at 10000 and GiftPurchaseLimit[0]
        // at 1, so the pack is granted once.
        UICommunicator.instance.OnBillingFinish("PAY001@20240101000000000002");
        UICommunicator.instance.OnBillingFinish("PAY001@20240101000000000003");

        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(10000, player.gold);
        Assert.Equal(100, player.zuan);
        GameData saved = Saved();
        Assert.Equal(10000, saved.gold);
        Assert.Equal(100, saved.zuan);
        // itemID and itemNum are parallel arrays: the count of 500004 sits at the index 500004 has
        // in itemID.
        Assert.Equal(2, saved.itemNum[Array.IndexOf(saved.itemID, 500004)]);
        Assert.Equal(1, saved.GiftPurchaseLimit[0]);
    }

    [Fact]
    public void TheFilterSkipsZerosAndAnAllFilteredListOnlyCallsBack()
    {
        Player player = Boot();
        Transform panel = GiftPanel();
        List<int> packs = new List<int> { 0, 11, 0, 2, 15 };

        // Without the host every switch keeps its default of 1: packs pass at any progress.
        player.GuankaID = 1;
        // At progress 1 and at 5 the zeros are dropped and order is kept: {0, 11, 0, 2, 15} gives
        // {11, 2, 15}.
        Assert.Equal(new[] { 11, 2, 15 }, UIManager.Instance.PackageFilter(packs, 0, 1));
        player.GuankaID = 5;
        Assert.Equal(new[] { 11, 2, 15 }, UIManager.Instance.PackageFilter(packs));

        bool? called = null;
        // A list that filters to empty opens no panel and calls back at once with true.
        UIManager.Instance.GiftClickList(new List<int> { 0, 0 }, flag => called = flag);
        Assert.True(called);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingAnOfferShowsTheNextAndCallsBackAfterTheLast()
    {
        Boot();
        Transform panel = GiftPanel();
        int calls = 0;

        UIManager.Instance.GiftClickList(new List<int> { 11, 12 }, flag => calls++);
        Assert.Equal("title11", Title(panel));
        Click(panel, "Content/Button_Close");
        Assert.Equal("title12", Title(panel));
        Assert.Equal(0, calls);
        Click(panel, "Content/Button_Close");

        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ClaimingQueuedOffersGrantsEachOnceAndCallsBackAfterTheLast()
    {
        Player player = Boot();
        Transform panel = GiftPanel();
        // GengHuanID is set to 1001 before pack 15 is claimed; the claim then raises Roledata[0]
        // by 10 levels and saves it.
        player.GengHuanID = 1001;
        int level = player.Roledata[0].Role_lv;
        int calls = 0;

        // 15 is free: it is claimed on its button, with no close.
        UIManager.Instance.GiftClickList(new List<int> { 15, 11, 12 }, flag => calls++);
        Assert.False(panel.Find("Content/Button_Close").gameObject.activeSelf);
        Click(panel, "Content/Button_Buy");
        Assert.Equal(level + 10, player.Roledata[0].Role_lv);
        Assert.Equal(level + 10, Saved().roledata[0].Role_lv);
        Assert.Equal("title11", Title(panel));

        Click(panel, "Content/Button_Buy");
        Host.Step();
        UICommunicator.instance.OnBillingFinish("PAY011@20240101000000000011");
        Assert.Equal(100, player.zuan);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("title12", Title(panel));
        Assert.Equal(0, calls);

        Click(panel, "Content/Button_Buy");
        Host.Step();
        UICommunicator.instance.OnBillingFinish("PAY012@20240101000000000012");
        // Pack 11 brought zuan to 100. After pack 12's result and a repeated PAY011 the save shows
        // 400, and the level still reflects the single +10.
        UICommunicator.instance.OnBillingFinish("PAY011@20240101000000000013");

        Assert.Equal(400, Saved().zuan);
        Assert.Equal(level + 10, player.Roledata[0].Role_lv);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void TheHostListenerGoesWithThePurchaseManager()
    {
        Boot();
        UICommunicator listener = UICommunicator.instance;

        PurchaseManager.Instance.Destroy();

        // Unity's overloaded == reports a destroyed object as null, which is what this checks.
        Assert.True(listener == null);
    }
}
