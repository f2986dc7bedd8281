/*
 * Represents one shop entry. SetInfo stores the parsed id, count, price and currency, and
 * UpdateInfo fills the icon, texts, price label, hot marker and gift-limit state from
 * Player.itemDate. SetItemInfo does the display and storage in one call. On click, diamond-priced
 * items are handed to the ShopStore three levels up as a boxed array. Other items are mapped by id
 * to a gift index that DisplayGift logs and opens through UIManager, and the gift callback
 * rechecks the purchase limit.
 */
using UnityEngine;
using UnityEngine.UI;
using GoodsNamespace;

public class ShopItem : CarUIBase
{
    public Image icon;
    public Text numText;
    public Text nameText;
    public Text desText;
    public GameObject re;
    public Text buyPriceText;
    public Text yuanText;
    public Button mBtnShop;

    private int id;
    private int num;
    private float buyPrice;
    private MoneyType moneyType;

    public bool isHot;

    private ShopStore shopStore;

    void Start()
    {
        // Expects the ShopStore three parents up. ShopStore places items inside a grid, which
        // supplies that hierarchy.
        shopStore = transform.parent.parent.parent.GetComponent<ShopStore>();
    }



    /// <summary>
    /// 设置颜色
    /// </summary>
    public void SetColor()
    {
        // The price turns red when the player has fewer diamonds than it. For example, 40 diamonds
        // against a price of 50 is shown red. The zuanIsChance flag is cleared in both branches.
        if (Player.GetInstance().zuan < buyPrice)
        {
            buyPriceText.color = Color.red;
            Player.GetInstance().zuanIsChance = false;
        }
        else
        {
            buyPriceText.color = new Color(255, 255, 255, 255);
            Player.GetInstance().zuanIsChance = false;
        }
    }

    public void SetInfo(string id, string num, string buyPrice, MoneyType moneyType, bool isHot)
    {
        // Parsing throws on non-numeric text. The price is parsed as float but later cast to int
        // in OnClick, so a price like 29.5 would become 29.
        this.id = int.Parse(id);
        this.num = int.Parse(num);
        this.buyPrice = float.Parse(buyPrice);
        this.moneyType = moneyType;
        this.isHot = isHot;
    }

    public void UpdateInfo()
    {
        string icons = null;
        // Every item is scanned, so the last matching entry supplies the icon and texts.
        for (int i = 0; i < Player.GetInstance().itemDate.Length; i++)
        {
            if (Player.GetInstance().itemDate[i].ID == id)
            {
                if (Player.GetInstance().itemDate[i].ID == 500039 && Player.GetInstance().shouchong_key == false)
                {
                    // Destroy takes effect at the end of the frame, so the rest of this method
                    // still runs on this object.
                    Destroy(gameObject);
                }

                icons = Player.GetInstance().itemDate[i].ItemIcon;

                nameText.text = Player.GetInstance().itemDate[i].ItemName;
                desText.text = Player.GetInstance().itemDate[i].Des;
            }
        }

        string path = "Image/Item/" + icons;
        // Trim removes whitespace around the icon name before loading the Sprite from a Resources
        // folder.
        icon.sprite = Resources.Load(path.Trim(), typeof(Sprite)) as Sprite;
        numText.text = num.ToString();

        // Diamond prices use the parent of buyPriceText, and cash prices use yuanText with "元"
        // appended. Any other currency leaves both displays as they were.
        if (moneyType == MoneyType.Zuan)
        {
            buyPriceText.transform.parent.gameObject.SetActive(true);
            yuanText.gameObject.SetActive(false);
            buyPriceText.text = buyPrice.ToString();
        }
        else if (moneyType == MoneyType.Rmb)
        {
            buyPriceText.transform.parent.gameObject.SetActive(false);
            yuanText.gameObject.SetActive(true);
            yuanText.text = buyPrice + "元";
        }

        if (isHot)
        {
            re.SetActive(true);
        }
        else
        {
            re.SetActive(false);
        }

        //设置礼包购买显示
        SetGiftLimit();
    }

    // 设置礼包已购买状态
    void SetGiftLimit()
    {
        int giftType = -1;

        // Only ids 500038 and 500039 have gift slots, at indices 0 and 5 of mGiftPurchaseLimit. A
        // value of 1 in the slot hides the buy button, and nothing here shows it again.
        switch (id)
        {
            case 500038:
                giftType = 1;
                break;
            case 500039:
                giftType = 6;
                break;
        }

        if (giftType == 6 || giftType == 1)
        {
            if (Player.GetInstance().mGiftPurchaseLimit[giftType - 1] == 1)
            {
                mBtnShop.gameObject.SetActive(false);
            }
        }
    }

    public void SetItemInfo(string id, string num, string buyPrice, MoneyType moneyType)
    {
        string icons = null;
        for (int i = 0; i < Player.GetInstance().itemDate.Length; i++)
        {
            // Matches by comparing the numeric ID as text against the string id.
            if (Player.GetInstance().itemDate[i].ID.ToString() == id)
            {
                icons = Player.GetInstance().itemDate[i].ItemIcon;

                nameText.text = Player.GetInstance().itemDate[i].ItemName;
                desText.text = Player.GetInstance().itemDate[i].Des;
            }
        }

        string path = "Image/Item/" + icons;
        icon.sprite = Resources.Load(path.Trim(), typeof(Sprite)) as Sprite;
        numText.text = num;

        if (moneyType == MoneyType.Zuan)
        {
            buyPriceText.transform.parent.gameObject.SetActive(true);
            yuanText.gameObject.SetActive(false);
            buyPriceText.text = buyPrice;
        }
        else if (moneyType == MoneyType.Rmb)
        {
            buyPriceText.transform.parent.gameObject.SetActive(false);
            yuanText.gameObject.SetActive(true);
            yuanText.text = buyPrice + "元";

            // When EAni_Function returns 0, a cash price of exactly "30" is displayed as "29元".
            // The stored price is still parsed from "30".
            if (buyPrice == "30")
            {
                if (SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 0)
                {
                    yuanText.text = "29元";
                }
            }

        }

        this.id = int.Parse(id);
        this.num = int.Parse(num);

        this.buyPrice = float.Parse(buyPrice);
        this.moneyType = moneyType;

        // Unlike SetInfo, this method takes no hot flag, so isHot keeps its current value.
        if (isHot)
        {
            re.SetActive(true);
        }
        else
        {
            re.SetActive(false);
        }

       
    }

    /// <summary>
    /// SetGameObject(false) turns this object into a blank filler slot. The shop content is hidden,
    /// and the price display is hidden through the grandparent of buyPriceText.
    /// </summary>
    public void SetGameObject(bool isShow)
    {
        icon.gameObject.SetActive(isShow);
        numText.gameObject.SetActive(isShow);
        nameText.gameObject.SetActive(isShow);
        desText.gameObject.SetActive(isShow);
        re.gameObject.SetActive(isShow);
        buyPriceText.transform.parent.parent.gameObject.SetActive(isShow);

        // Moves this object to the end of its parent's children, so filler slots come after the
        // real entries.
        transform.gameObject.transform.SetAsLastSibling();
    }

    public void OnClick()
    {
        if (moneyType == MoneyType.Zuan)
        {
            // The element order and types must match the unboxing in ShopStore.SetPromptWindow:
            // id, count, price as int, then currency.
            object[] objectArray = new object[4] { id, num, (int)buyPrice, moneyType };

            if (shopStore == null)
            {
                // Repeats the lookup in case Start has not set shopStore yet.
                shopStore = transform.parent.parent.parent.GetComponent<ShopStore>();
            }

            shopStore.SetPromptWindow(objectArray);
        }
        else if (id == 500003)
        {
            // For id 500003, the count selects gift 11, 12 or 13. Any other count does nothing.
            if (num == 100)
            {
                DisplayGift(11);
            }
            else if (num == 300)
            {
                DisplayGift(12);
            }
            else if (num == 600)
            {
                DisplayGift(13);
            }
        }
        else if (id == 500038)
        {
            DisplayGift(1);
        }
        else if (id == 500039)
        {
            DisplayGift(6);

            // Stores this entry on Player.item_key.
            Player.GetInstance().item_key = this;
        }
        else if (id == 500040)
        {
            DisplayGift(7);
        }
        else if (id == 500041)
        {
            DisplayGift(8);
        }
        else if (id == 500042)
        {

            DisplayGift(9);

        }
        else if (id == 500043)
        {
            DisplayGift(10);
        }
    }


    void DisplayGift(int giftIndex)
    {
        // Logs a "purchase" event carrying the gift index.
        SingletonNoMono<SystemCaller>.Instance.OnEvent("purchase", giftIndex.ToString(), "1");

        UIManager.Instance.GiftClickSingle(giftIndex, (flag) =>
        {
            // Rechecks the gift limit in the callback whatever flag is passed, so the buy button
            // can hide after a purchase.
            SetGiftLimit();
        });
    }
}
