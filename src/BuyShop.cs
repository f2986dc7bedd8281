/*
 * Runs a confirmation panel for buying an item. SetText opens the panel, stores the id, count,
 * price and currency, and writes the prompt. Sure then acts on those stored values, so SetText
 * must run first. Results are shown through the shared PremptLerp popup.
 */
using UnityEngine;
using UnityEngine.UI;
using GoodsNamespace;

public class BuyShop : MonoBehaviour
{
    public Text text;
    public PremptLerp premptLerp;

    private int id;
    private int num;
    private int buyPrice;
    private MoneyType moneyType;
    private string itemName;

    void Start()
    {
    }

    public void SetText(int id, int num, int buyPrice, MoneyType moneyType)
    {
        gameObject.SetActive(true);

        this.id = id;
        this.num = num;
        this.buyPrice = buyPrice;
        this.moneyType = moneyType;

        string type = null;
        // Takes the name of the first item whose ID matches. With no match, itemName keeps the
        // value stored by the previous call.
        for (int i = 0; i < Player.GetInstance().itemDate.Length; i++)
        {
            if (Player.GetInstance().itemDate[i].ID == id)
            {
                itemName = Player.GetInstance().itemDate[i].ItemName;
                break;
            }
        }
        if (moneyType == MoneyType.Zuan)
        {
            type = "钻石";
        }
        else if (moneyType == MoneyType.Rmb)
        {
            type = "元";
        }

        // The price is wrapped in red, size-45 rich text. For a currency other than Zuan or Rmb,
        // type stays null and string.Format renders it as empty.
        string desc = string.Format("请问你确定用<color=red><size=45>{0}</size></color>{1}购买{2}个{3}吗？", this.buyPrice, type, this.num, itemName);

        text.text = desc;
    }

    public void Sure()
    {
        if (moneyType == MoneyType.Zuan)
        {
            // On success the item is added and the panel closes before the popup appears. On
            // failure only the popup shows and the panel stays open.
            if (Player.GetInstance().UseZuan(buyPrice))
            {
                Player.GetInstance().AddItem(id, num);

                Close();

                string desc = string.Format("获得{0}个{1}", num, itemName);

                premptLerp.IsLerp(desc);
            }
            else
            {
                string desc = "钻石不足!";
                premptLerp.IsLerp(desc);
            }
        }
        else if (moneyType == MoneyType.Rmb)
        {
            // The Rmb branch grants num diamonds directly, without a UseZuan check.
            Player.GetInstance().AddZuan(num);

            string desc = string.Format("获得{0}个{1}", num, "钻石");

            premptLerp.IsLerp(desc);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
