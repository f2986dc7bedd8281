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
    private int all_1 = 0;
    private int all_2 = 0;
    private int all_3 = 0;
    private int all_4 = 0;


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

        zuanText.text = zuanNum.ToString();

        SetShop();

        fightingGrid.transform.parent.gameObject.SetActive(false);
        bagGrid.transform.parent.gameObject.SetActive(false);
        diamondGrid.transform.parent.gameObject.SetActive(false);
    }


    void Update()
    {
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
        shopItemArray = new ShopItem[player.shopDate.Length];
        for (int i = 0; i < player.shopDate.Length; i++)
        {
            GameObject obj = Instantiate(shop);

            bool isHot = false;

            switch (player.shopDate[i].leafType)
            {
                case LeafType.Recommended:
                    isHot = true;
                    obj.transform.SetParent(recommendedGrid.transform);
                    all_1++;
                    break;
                case LeafType.Fighting:
                    isHot = false;
                    obj.transform.SetParent(fightingGrid.transform);
                    all_2++;
                    break;
                case LeafType.Bag:
                    isHot = false;
                    obj.transform.SetParent(bagGrid.transform);

                    if (player.shopDate[i].itmeName == "体验好礼")
                    {
                        if (SingletonNoMono<SystemCaller>.Instance.NewHand_Function() == 0)
                        {
                            Destroy(obj);
                            all_3--;
                        }
                    }

                    if (player.shopDate[i].itmeName == "首充礼包")
                    {
                        if (SingletonNoMono<SystemCaller>.Instance.LimitGift_Function() == 0)
                        {
                            Destroy(obj);
                            all_3--;
                        }
                    }
                    all_3++;
                    break;
                case LeafType.Diamond:
                    isHot = false;
                    obj.transform.SetParent(diamondGrid.transform);
                    all_4++;
                    break;
                case LeafType.No:
                    Destroy(obj);
                    break;
            }

            if (player.shopDate[i].price == 30)
            {
                if (SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 0)
                {
                    player.shopDate[i].price = 29;
                }
            }

            if (obj != null)
            {
                shopItemArray[i] = obj.GetComponent<ShopItem>();
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                shopItemArray[i].SetInfo(player.shopDate[i].itemId, player.shopDate[i].num.ToString(), player.shopDate[i].price.ToString(), player.shopDate[i].moneyType, isHot);
            }
            else
            {
                shopItemArray[i] = null;
            }
        }


        if (all_1 < 5)
        {
            for (int i = 0; i < (5 - all_1); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(recommendedGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (all_2 < 5)
        {
            for (int i = 0; i < (5 - all_2); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(fightingGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (all_3 < 5)
        {
            for (int i = 0; i < (5 - all_3); i++)
            {
                GameObject item = Instantiate(shop);
                ShopItem shopItem = item.GetComponent<ShopItem>();
                item.transform.SetParent(bagGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                shopItem.SetGameObject(false);
            }
        }

        if (all_4 < 5)
        {

        }

        recommendedGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, all_1 * 180f);
        fightingGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, all_2 * 180f);
        bagGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, all_3 * 180f);
        diamondGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720f, all_4 * 180f);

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
                string temp = "物品栏已满！";
                premptLerp.IsLerp(temp);
            }
            // 否则开始购买
            else if (player.UseZuan(buyPrice))
            {
                player.AddItem(id, num);

                string name = null;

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
                UIManager.Instance.GiftClickSingle(11,null);

                string desc = "钻石不足!";

                premptLerp.IsLerp(desc);
            }
        }
        // 充值
        else if (moneyType == MoneyType.Rmb)
        {
            Player.GetInstance().AddZuan(num);

            string desc = string.Format("获得{0}个{1}", num, "钻石");

            premptLerp.IsLerp(desc);
        }
    }

}
