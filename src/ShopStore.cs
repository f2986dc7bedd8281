/*
 * Builds the shop screen from Player.shopDate. StartUpdate caches the player, creates one ShopItem
 * per entry in one of four grids by leafType, pads three grids with blank slots and sizes each
 * grid to its count. SetItemInfo then fills every created item's display. Update redraws price
 * colors and the diamond total whenever Player.zuanIsChance is set while pIsShow is true. ShopItem
 * clicks come back through SetPromptWindow, which buys with diamonds or grants diamonds.
 */
using UnityEngine;
using UnityEngine.UI;
using GoodsNamespace;
using UnityEngine.SceneManagement;

public class ShopStore : MonoBehaviour
{
    public Text zuanText;
    public GameObject shop;
    public GameObject recommendedGrid;
    public GameObject fightingGrid;
    public GameObject bagGrid;
    public GameObject diamondGrid;
    public PremptLerp premptLerp;

    private int zuanNum;
    private Player player;
    private int recommendedCount = 0;
    private int fightingCount = 0;
    private int bagCount = 0;
    private int diamondCount = 0;


    private ShopItem[] shopItemArray;
    public bool pIsShow;

    private int id;
    private int num;
    private int buyPrice;
    private MoneyType moneyType;

    public GameObject sure;


    public void StartUpdate()
    {
        player = Player.GetInstance();
        zuanNum = player.zuan;

        // Only the recommended grid's parent stays visible after setup.
        zuanText.text = zuanNum.ToString();

        SetShop();

        fightingGrid.transform.parent.gameObject.SetActive(false);
        bagGrid.transform.parent.gameObject.SetActive(false);
        diamondGrid.transform.parent.gameObject.SetActive(false);
    }


    void Update()
    {
        // Update reads player, which is assigned in StartUpdate, so pIsShow should only be true
        // after StartUpdate has run. Clearing the flag limits the redraw to once per change.
        if (pIsShow && player.zuanIsChance)
        {
            SetColor();
            player.zuanIsChance = false;
        }
    }
    /// <summary>
    /// 设置颜色
    /// </summary>
    void SetColor()
    {
        for (int i = 0; i < shopItemArray.Length; i++)
        {
            if (shopItemArray[i] != null)
            {
                shopItemArray[i].SetColor();
            }
        }

        zuanNum = player.zuan;
        zuanText.text = zuanNum.ToString();
    }

    void SetShop()
    {
        // The array is indexed like shopDate, so entries stay aligned with their data even when
        // some slots end up null.
        shopItemArray = new ShopItem[player.shopDate.Length];
        for (int i = 0; i < player.shopDate.Length; i++)
        {
            GameObject item = Instantiate(shop);

            bool isHot = false;

            switch (player.shopDate[i].leafType)
            {
                case LeafType.Recommended:
                    // Only recommended entries are marked hot.
                    isHot = true;
                    item.transform.SetParent(recommendedGrid.transform);
                    recommendedCount++;
                    break;
                case LeafType.Fighting:
                    isHot = false;
                    item.transform.SetParent(fightingGrid.transform);
                    fightingCount++;
                    break;
                case LeafType.Bag:
                    isHot = false;
                    item.transform.SetParent(bagGrid.transform);

                    // A gift named "体验好礼" or "首充礼包" is destroyed when the matching SystemCaller
                    // function returns 0. Its decrement cancels the bagCount++ below, so it is not
                    // counted. For example, 4 bag entries with one destroyed give bagCount 3.
                    if (player.shopDate[i].itmeName == "体验好礼")
                    {
                        if (SingletonNoMono<SystemCaller>.Instance.NewHand_Function() == 0)
                        {
                            Destroy(item);
                            bagCount--;
                        }
                    }

                    if (player.shopDate[i].itmeName == "首充礼包")
                    {
                        if (SingletonNoMono<SystemCaller>.Instance.LimitGift_Function() == 0)
                        {
                            Destroy(item);
                            bagCount--;
                        }
                    }
                    bagCount++;
                    break;
                case LeafType.Diamond:
                    isHot = false;
                    item.transform.SetParent(diamondGrid.transform);
                    diamondCount++;
                    break;
                case LeafType.No:
                    Destroy(item);
                    break;
            }

            // This changes player.shopDate itself, so the 29 price is what SetInfo receives and
            // what later readers of shopDate see.
            if (player.shopDate[i].price == 30)
            {
                if (SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 0)
                {
                    player.shopDate[i].price = 29;
                }
            }

            if (item != null)
            {
                shopItemArray[i] = item.GetComponent<ShopItem>();
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                // Entries with a ShopItem sit at the grid origin with unit scale. SetColor and
                // SetItemInfo skip null slots.
                shopItemArray[i].SetInfo(player.shopDate[i].itemId, player.shopDate[i].num.ToString(), player.shopDate[i].price.ToString(), player.shopDate[i].moneyType, isHot);
            }
            else
            {
                shopItemArray[i] = null;
            }
        }


        // Pads a grid up to 5 visible slots with blank items. For example, 2 fighting entries get
        // 3 fillers. The diamond grid gets no padding.
        if (recommendedCount < 5)
        {
            for (int i = 0; i < (5 - recommendedCount); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(recommendedGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (fightingCount < 5)
        {
            for (int i = 0; i < (5 - fightingCount); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(fightingGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (bagCount < 5)
        {
            for (int i = 0; i < (5 - bagCount); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(bagGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (diamondCount < 5)
        {

        }

        // Each grid is 720 wide and 180 tall per counted entry, so 3 bag entries give a height of
        // 540. Blank fillers do not add height.
        recommendedGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, recommendedCount * 180f);
        fightingGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, fightingCount * 180f);
        bagGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, bagCount * 180f);
        diamondGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, diamondCount * 180f);

    }

    public void SetItemInfo()
    {
        for (int i = 0; i < shopItemArray.Length; i++)
        {
            if (shopItemArray[i] != null)
            {
                shopItemArray[i].UpdateInfo();
            }
        }

        SetColor();
    }

    public void OnClickClose()
    {
        SceneManager.LoadScene("MainUI");
    }

    public void SetPromptWindow(object[] objectArray)
    {
        // Unboxing expects the exact order and types built in ShopItem.OnClick. Any other element
        // type throws InvalidCastException.
        id = (int)objectArray[0];
        num = (int)objectArray[1];
        buyPrice = (int)objectArray[2];
        moneyType = (MoneyType)objectArray[3];

        // 购买
        if (moneyType == MoneyType.Zuan)
        {
            premptLerp.gameObject.SetActive(true);

            // 判断背包是否已满
            if (player.FingItemNum(id) == 0 && player.CheckItem() || player.CheckItem() && player.FingItemNum(id) > 99 - num)
            {
                premptLerp.IsLerp("物品栏已满！");
            }
            // 否则开始购买
            else if (player.UseZuan(buyPrice))
            {
                player.AddItem(id, num);

                string name = null;

                // The last matching item supplies the name. With no match, the message ends with
                // an empty name.
                for (int i = 0; i < player.itemDate.Length; i++)
                {
                    if (player.itemDate[i].ID == id)
                    {
                        name = player.itemDate[i].ItemName;
                    }
                }

                string desc = string.Format("获得{0}个{1}", num, name);

                premptLerp.IsLerp(desc);
            }
            else
            {
                // When the player lacks diamonds, gift 11 is opened with no callback before the
                // popup is shown.
                UIManager.Instance.GiftClickSingle(11,null);

                string desc = "钻石不足!";

                premptLerp.IsLerp(desc);
            }
        }
        // 充值
        else if (moneyType == MoneyType.Rmb)
        {
            // Cash entries grant num diamonds directly.
            Player.GetInstance().AddZuan(num);

            string desc = string.Format("获得{0}个{1}", num, "钻石");

            premptLerp.IsLerp(desc);
        }
    }

}
