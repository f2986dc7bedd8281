/*
 * Shows one configured gift offer at a time and turns a button press into either a purchase order
 * or a free grant. Setdata picks a gift index, alone or from a queue, and Controll_data and
 * InitContent fill sprites and texts from ConfigDataT<GiftData>.dataMap and the SystemCaller
 * switches. ButtonClick either arms the Update timer that calls SureButtonClick or grants the
 * rewards at once. PurchaseManager reports back through onPurchaseSuccessed while the panel is
 * registered. PaymentSuccess then hands out the rewards, resets mGiftIndex, and moves to the next
 * queued gift or invokes the stored callback. mGiftIndex, mGiftQueue and SAction are shared by all
 * these steps, so a gift must be set before either button is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Implements IPurchase so PurchaseManager can call onPurchaseSuccessed and onPurchaseFailed while
/// the panel is registered between OnShow and OnHide.
/// </summary>
public class PDGiftPanel : CarUIBase, IPurchase
{
    /// <summary>
    /// Format pattern for gift-panel sprites; {0} is filled with a config id such as giftTitleId,
    /// costHintId or propId.
    /// </summary>
    private const string GiftImagePath = "PigDream/Image/GiftPanel/{0}";
    /// <summary>
    /// Pattern for reward icons; {0} is filled with a reward key from getItem.
    /// </summary>
    private const string CommonImagePath = "PigDream/Image/Common/{0}";

    private CarUIButton mBtnClose;  //关闭按钮
    private CarUIButton mBtnBuy; //购买或领取按钮
    private CarUIImage mBtnBuy_half;
    private CarUIImage mBtnBuy_full;

    private CarUIImage mBgImg; //背景
    private CarUIImage mTitleImg; //标题
    private CarUIImage mItemImg; //物品图片
    private CarUIImage mItemPlusImg; //**%加成图片

    private CarUIImage mGetItemInfoImg; //“自费玩”文字
    private CarUIImage mPayInfoImg; //花费文字
    private CarUIImage mBtnBuyImg; //按钮图片

    private CarUIImage mRoleImg; //角色图片
    private CarUIImage mRoleNameImg; //角色名称
    private CarUIText mItemText; //物品文字
    private CarUIText mText1;
    private CarUIText mText2;
    private CarUIText mText3;
    private CarUIText mText4;


    private GameObject mItemObj; //模板物品本体

    private GameObject mRoleContent; //角色内容
    private GameObject mPropContent; //物品内容
    private GameObject mContent;
    private List<GameObject> mPropList; //默认提示下物品列表
    /// <summary>
    /// Key into ConfigDataT&lt;GiftData&gt;.dataMap for the gift on screen; values 1 to 14 also
    /// serve as order ids, and PaymentSuccess sets it back to 0.
    /// </summary>
    private int mGiftIndex;

    /// <summary>
    /// Controll_data places mContent at the origin when PackageType is 0, and 20 units higher
    /// otherwise.
    /// </summary>
    private Vector3 BigGift=Vector3.zero;//大figt默认位置
    private Vector3 SmallGift=new Vector3(0,20,0);//小figt默认位置


    private bool sureClick = false;      //保证点击确定购买之后，才开始计算时间
    private float buyTime = 0f;          //设定为0，buytime用来计算花费时间

    /// <summary>
    /// Read from SystemCaller on each OnShow and compared against unscaled seconds in Update.
    /// </summary>
    private float packageTime;      //每次点击购买或者取消时，所需要花费得时间

    /// <summary>
    /// Called with true when the panel finishes with no gift left in the queue, either after a
    /// close or after rewards are granted.
    /// </summary>
    private Action<bool> SAction = null;
    /// <summary>
    /// Gift indices still to show; Setdata(List) keeps the caller's list itself, so removals here
    /// also shrink that list.
    /// </summary>
    private List<int> mGiftQueue = new List<int>();

    protected override void OnCreate()
    {
        // mContent is moved in Controll_data to the big or small gift position.
        mContent = transform.FindChild("Content").gameObject;


        mBtnClose = GetElement<CarUIButton>("Content/Button_Close");
        mBtnClose.onBindEventClick(ButtonClick);

        mBtnBuy = GetElement<CarUIButton>("Content/Button_Buy");
        mBtnBuy.onBindEventClick(ButtonClick);

        // Both buy overlays start hidden; Controll_data shows at most one of them, depending on
        // ScreenControl.
        mBtnBuy_half = GetElement<CarUIImage>("Content/Button_Buy/BtnBuy_ban");
        mBtnBuy_half.Hide();
        mBtnBuy_full = GetElement<CarUIImage>("Content/Button_Buy/BtnBuy_full");
        mBtnBuy_full.Hide();

        mBgImg = GetElement<CarUIImage>("Content/bj");
        mTitleImg = GetElement<CarUIImage>("Content/biaoti");

        // The template item stays inactive and only serves as the source for the seven clones
        // below.
        mItemObj = transform.FindChild("Content/PropContent/Items/item").gameObject;
        mItemObj.SetActive(false);
        mItemImg = GetElement<CarUIImage>("Content/PropContent/Items/item/Image");
        mItemPlusImg = GetElement<CarUIImage>("Content/PropContent/Items/item/Image (1)");
        mItemPlusImg.Hide();
        mGetItemInfoImg = GetElement<CarUIImage>("Content/PropContent/Zifei/Image");
        mPayInfoImg = GetElement<CarUIImage>("Content/zifei");
        mRoleImg = GetElement<CarUIImage>("Content/RoleContent/RoleImg");
        mRoleNameImg = GetElement<CarUIImage>("Content/RoleContent/Image/Name");
        mBtnBuyImg = GetElement<CarUIImage>("Content/Button_Buy/Button_Default");

        mRoleContent = transform.FindChild("Content/RoleContent").gameObject;
        mRoleContent.SetActive(false);
        mPropContent = transform.FindChild("Content/PropContent").gameObject;
        mPropContent.SetActive(true);

        // Clones are made once and named Item1 to Item7, because InitPropImg finds their Image and
        // Text children by that name in a path; a gift therefore has slots for at most seven
        // reward entries.
        if (mPropList == null)
        {
            mPropList = new List<GameObject>();
            for (int i = 0; i < 7; i++)
            {
                GameObject props = Instantiate(mItemObj);
                props.transform.SetParent(mItemObj.transform.parent);
                props.transform.localScale = Vector3.one;
                props.name = string.Format("Item{0}", (i + 1));
                props.SetActive(false);
                mPropList.Add(props);
            }
        }
        mText1 = GetElement<CarUIText>("Content/Text1");
        mText2 = GetElement<CarUIText>("Content/Text2");
        mText3 = GetElement<CarUIText>("Content/Text3");
        mText4 = GetElement<CarUIText>("Content/Text4");

    }

    protected override void OnShow()
    {
        base.OnShow();
        // Registration lets PurchaseManager deliver onPurchaseSuccessed to this panel; OnHide
        // removes it.
        PurchaseManager.Instance.RegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        // Fetched on every show, so a changed delay takes effect the next time the panel opens.
        packageTime = SingletonNoMono<SystemCaller>.Instance.PackageDelayTime();
        mText1.SetText(UICommunicator.instance.AddCharsFirst);
        mText2.SetText(UICommunicator.instance.AddCharsSecond);
        mText3.SetText(UICommunicator.instance.AddCharsThird);
        mText4.SetText(UICommunicator.instance.AddCharsFourth);


        // In scenes "1001", "1002" and "1003" the game is paused while the panel is up. Update
        // therefore counts unscaled time, and OnHide restores a time scale of 1 in the same
        // scenes.
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")

        {
            Time.timeScale = 0f;
        }


    }
    protected override void OnHide()
    {
        base.OnHide();
        PurchaseManager.Instance.UnRegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            Time.timeScale = 1f;
        }
    }

    void Update()
    {
        // Once the buy button sets sureClick, PackageType 1 waits until packageTime unscaled
        // seconds have passed; with packageTime 2, the order goes out on the first frame past 2
        // seconds. PackageType 0 orders on the next frame. With any other PackageType neither
        // branch runs and sureClick stays set. Clearing sureClick before the call keeps the order
        // from being sent twice.
        if (sureClick)
        {
            buyTime += Time.unscaledDeltaTime;
            if (buyTime >= packageTime && SingletonNoMono<SystemCaller>.Instance.PackageType() == 1)

            {
                sureClick = false;
                SureButtonClick();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
            {
                sureClick = false;
                SureButtonClick();
            }

        }
    }

    /// <summary>
    /// Type 4 gifts hide the close button and skip the "showshop" event; other types log it with
    /// the gift name and show the button. The callback is stored before the panel is filled.
    /// </summary>
    public void Setdata(int index, Action<bool> _saction = null)
    {
        if (ConfigDataT<GiftData>.dataMap[index].type == 4)
        {
            mBtnClose.SetActive(false);
        }
        else
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Gift", ConfigDataT<GiftData>.dataMap[index].name);
            mBtnClose.SetActive(true);
        }

        SAction = _saction;

        Controll_data(index);
    }

    /// <summary>
    /// Fills the panel for one gift index: buy overlays, cost hint, title, reward content, content
    /// position and buy button sprite, each picked by a SystemCaller switch. It only sets visuals
    /// and sends no order.
    /// </summary>
    public void Controll_data(int index)
    {
        mGiftIndex = index;
        // For type 4 gifts the overlays keep their earlier state: hidden from OnCreate, or as a
        // previous gift left them.
        if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type != 4)
        {
            if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 0)
            {
                mBtnBuy_full.Hide();
                mBtnBuy_half.Hide();

            }
            else if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 1)
            {
                mBtnBuy_full.Hide();
                mBtnBuy_half.Show();

            }
            else
            {
                mBtnBuy_half.Hide();
                mBtnBuy_full.Show();

            }

        }

        // The cost hint sprite takes the suffix "_s" when PublishMentGame is 1 and "_d" otherwise,
        // and "LZF_29" becomes "LZF_30" when EAni_Function is 1. For example, costHintId "LZF_29"
        // with EAni_Function 0 and PublishMentGame 0 gives "PigDream/Image/GiftPanel/LZF_29_d".
        if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
        {
            if (ConfigDataT<GiftData>.dataMap[mGiftIndex].costHintId == "LZF_29" && SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1)
            {
                mPayInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "LZF_30_s")));

            }
            else
            {
                // The suffix is appended after formatting, which gives the same path because {0}
                // ends the pattern.
                mPayInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].costHintId) + "_s"));

            }
        }
        else
        {
            if (ConfigDataT<GiftData>.dataMap[mGiftIndex].costHintId == "LZF_29" && SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1)
            {
                mPayInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "LZF_30_d")));
            }
            else
            {
                mPayInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].costHintId) + "_d"));

            }

        }



        // ShowTipHD sets how faint the cost hint and close button look. A value of 0 gives alpha
        // 0.9 at scale 0.9, and 1 gives alpha 0.5 at scale 0.7. A value of 2 reloads the "_d"
        // sprite whatever PublishMentGame says and restores full white at scale 1. Any other value
        // leaves the tint from the previous gift.
        if (SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 0)
        {
            mPayInfoImg.Hide();
        }
        else
        {
            mPayInfoImg.Show();
            if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 0)
            {
                Color tint = new Color(1, 1, 1, 0.9f);
                mPayInfoImg.image.color = tint;
                mPayInfoImg.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                mBtnClose.image.color = tint;

            }
            else if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 1)
            {

                Color tint = new Color(1, 1, 1, 0.5f);
                mPayInfoImg.image.color = tint;
                mPayInfoImg.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                mBtnClose.image.color = tint;

            }
            else if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 2)
            {

                mPayInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].costHintId) + "_d"));
                mPayInfoImg.image.color = Color.white;
                mPayInfoImg.transform.localScale = Vector3.one;
                mBtnClose.image.color = Color.white;
            }
        }



        //标题图片
        mTitleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].giftTitleId)));


        //内容类型
        InitContent();

        //设置默认位置
        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            mContent.transform.localPosition = BigGift;
        }
        else
        {
            mContent.transform.localPosition = SmallGift;
        }
        // Buy_Function 0, 1 or 2 selects one of three button sprites; any other value keeps the
        // previous sprite. Type 4 gifts always get "lingqu-1", and their cost hint object is
        // deactivated.
        if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type != 4)
        {
            if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 0)
            {
                mBtnBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "lingqu-1")));
            }
            else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1)
            {
                mBtnBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "btnImgGouMai02")));
            }
            else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 2)
            {
                mBtnBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "qianggou-1")));
            }
        }
        else
        {
            mPayInfoImg.gameObject.SetActive(false);
            mBtnBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, "lingqu-1")));
        }


    }

    /// <summary>
    /// Type 2 gifts show a role picture and name; every other type shows the reward item row.
    /// </summary>
    private void InitContent()
    {
        if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type == 2)
        {
            InitRoleImg();
        }
        else
        {
            InitPropImg();
        }
    }

    /// <summary>
    /// propId names the role sprite here, while InitPropImg uses the same field for the text image.
    /// </summary>
    private void InitRoleImg()
    {
        mRoleContent.SetActive(true);
        mPropContent.SetActive(false);
        mRoleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].propId)));
        mRoleNameImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].roleName)));

    }

    private void InitPropImg()
    {
        mRoleContent.SetActive(false);
        mPropContent.SetActive(true);

        // Maps reward key to amount; PaymentSuccess grants this same dictionary, so the slots
        // shown match the rewards given.
        Dictionary<int, int> tempDic = ConfigDataT<GiftData>.dataMap[mGiftIndex].getItem;

        // The first Count slots are activated and the rest hidden; for example, three rewards show
        // Item1 to Item3.
        for (int i = 0; i < mPropList.Count; i++)
        {
            if (i >= tempDic.Count)
            {
                mPropList[i].SetActive(false);
            }
            else
            {
                mPropList[i].SetActive(true);
            }

        }

        // Slots are filled in dictionary enumeration order, one per entry, through path lookups on
        // the clone names.
        int indx = 0;
        foreach (KeyValuePair<int, int> pair in tempDic)
        {
            CarUIImage tempImg = GetElement<CarUIImage>(string.Format("Content/PropContent/Items/{0}/Image", mPropList[indx].name));
            tempImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(CommonImagePath, pair.Key)));

            CarUIText tempImgText = GetElement<CarUIText>(string.Format("Content/PropContent/Items/{0}/Text", mPropList[indx].name));
            // Integer division keeps only whole ten-thousands: 25000 shows "2万", 15000 shows "1万",
            // and 9999 shows "9999".
            if (pair.Value / 10000 > 0)
            {
                tempImgText.SetText(pair.Value / 10000 + "万");
            }
            else
            {
                tempImgText.SetText(pair.Value.ToString());
            }

            indx++;
        }

        // The plus badge is looked up on the second slot only and is shown only for type 3 gifts.
        CarUIImage tempJcImg = GetElement<CarUIImage>(string.Format("Content/PropContent/Items/{0}/Image (1)", mPropList[1].name));
        if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type == 3)
        {
            tempJcImg.Show();
        }
        else
        {
            tempJcImg.Hide();
        }

        // Type 0 gifts and index 15 hide the whole item row, which is the template's parent.
        if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type == 0 || mGiftIndex == 15)
        {
            mItemObj.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            mItemObj.transform.parent.gameObject.SetActive(true);
        }

        // SetNativeSize resizes the image to the new sprite's own size.
        mGetItemInfoImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GiftImagePath, ConfigDataT<GiftData>.dataMap[mGiftIndex].propId)));
        mGetItemInfoImg.image.SetNativeSize();
    }

    /// <summary>
    /// On close, the event is logged and the next queued gift is shown if there is one. Otherwise
    /// the panel hides, sends the cancel order when PaymentForCancel is 1, and invokes
    /// SAction(true). On buy, paid gifts log the event and arm the Update timer.
    /// </summary>
    private void ButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<GiftData>.dataMap[mGiftIndex].name, "2");
            if (mGiftQueue != null && mGiftQueue.Count > 0)
            {
                Setdata(mGiftQueue, SAction);
            }
            else
            {
                Hide();
                if (SingletonNoMono<SystemCaller>.Instance.PaymentForCancel() == 1)
                {
                    CancelButtonClick();
                }
                if (SAction != null)
                    SAction(true);
            }
        }
        else if (go == mBtnBuy.gameObject)
        {
            if (ConfigDataT<GiftData>.dataMap[mGiftIndex].type != 4)
            {
                SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<GiftData>.dataMap[mGiftIndex].name, "1");
                // The order is sent from Update rather than here, so the PackageType delay
                // applies.
                sureClick = true;

            }
            else
            {
                // Free claim: rewards are granted right away with no purchase round-trip, and
                // PaymentSuccess shows the next queued gift.
                if (mGiftQueue != null && mGiftQueue.Count > 0)
                {
                    PaymentSuccess();
                }
                else
                {
                    Hide();
                    PaymentSuccess();
                }
            }

        }

    }


    /// <summary>
    /// Gift indices 1 to 14 are ordered under the same id; any other index, including 0 after a
    /// grant, orders nothing.
    /// </summary>
    public void SureButtonClick()
    {
        switch (mGiftIndex)
        {
            case 1: PurchaseManager.Instance.OrderItem(1); break;
            case 2: PurchaseManager.Instance.OrderItem(2); break;
            case 3: PurchaseManager.Instance.OrderItem(3); break;
            case 4: PurchaseManager.Instance.OrderItem(4); break;
            case 5: PurchaseManager.Instance.OrderItem(5); break;
            case 6: PurchaseManager.Instance.OrderItem(6); break;
            case 7: PurchaseManager.Instance.OrderItem(7); break;
            case 8: PurchaseManager.Instance.OrderItem(8); break;
            case 9: PurchaseManager.Instance.OrderItem(9); break;
            case 10: PurchaseManager.Instance.OrderItem(10); break;
            case 11: PurchaseManager.Instance.OrderItem(11); break;
            case 12: PurchaseManager.Instance.OrderItem(12); break;
            case 13: PurchaseManager.Instance.OrderItem(13); break;
            case 14: PurchaseManager.Instance.OrderItem(14); break;
            default: break;
        }
    }
    /// <summary>
    /// Cancel orders use 100 plus the gift index, so gift 3 sends 103; indices outside 1 to 14 send
    /// nothing.
    /// </summary>
    private void CancelButtonClick()
    {
        Debug.Log("CancelClick--mGiftIndex=" + mGiftIndex);
        switch (mGiftIndex)
        {
            case 1: PurchaseManager.Instance.OrderItem(101); Debug.LogError("PaymentCancel");
                break;
            case 2: PurchaseManager.Instance.OrderItem(102); break;
            case 3: PurchaseManager.Instance.OrderItem(103); break;
            case 4: PurchaseManager.Instance.OrderItem(104); break;
            case 5: PurchaseManager.Instance.OrderItem(105); break;
            case 6: PurchaseManager.Instance.OrderItem(106); break;
            case 7: PurchaseManager.Instance.OrderItem(107); break;
            case 8: PurchaseManager.Instance.OrderItem(108); break;
            case 9: PurchaseManager.Instance.OrderItem(109); break;
            case 10: PurchaseManager.Instance.OrderItem(110); break;
            case 11: PurchaseManager.Instance.OrderItem(111); break;
            case 12: PurchaseManager.Instance.OrderItem(112); break;
            case 13: PurchaseManager.Instance.OrderItem(113); break;
            case 14: PurchaseManager.Instance.OrderItem(114); break;
            default: break;
        }
    }
    //购买成功以后的 回调
    public void onPurchaseSuccessed(int type)
    {
        Debug.Log("Successed");
        // Accepts only a type from 1 to 14 that equals mGiftIndex, so a report for a gift no
        // longer on screen is ignored.
        if ((type == 1 && mGiftIndex == 1) || (type == 2 && mGiftIndex == 2) || (type == 3 && mGiftIndex == 3) || (type == 4 && mGiftIndex == 4) ||
         (type == 5 && mGiftIndex == 5) || (type == 6 && mGiftIndex == 6) || (type == 7 && mGiftIndex == 7) || (type == 8 && mGiftIndex == 8) ||
         (type == 9 && mGiftIndex == 9) || (type == 10 && mGiftIndex == 10) || (type == 11 && mGiftIndex == 11) || (type == 12 && mGiftIndex == 12)
         || (type == 13 && mGiftIndex == 13) || (type == 14 && mGiftIndex == 14))
        {
            // The panel stays shown (and registered) when PaymentSuccess will show a queued gift.
            if (mGiftQueue == null || mGiftQueue.Count == 0)
                Hide();
            // The limit is recorded before PaymentSuccess, which resets mGiftIndex to 0.
            Player.GetInstance().SetGiftLimitData(mGiftIndex);
            PaymentSuccess();
        }
    }
    //购买失败的 回调
    public void onPurchaseFailed()
    {
    }

    /// <summary>
    /// Grants every getItem entry of the current gift. Keys 500002 and 11 call AddGold, and 500003
    /// and 12 call AddZuan. Key 500001 calls AddWLWExpLv_10 with GengHuanID minus 1001 and ignores
    /// the amount. Keys 1002 to 1005 unlock that role, and any other key is added with AddItem and
    /// its amount.
    /// </summary>
    public void PaymentSuccess()
    {
        Player player = Player.GetInstance();
        Dictionary<int, int> dic = ConfigDataT<GiftData>.dataMap[mGiftIndex].getItem;
        foreach (KeyValuePair<int, int> pair in dic)
        {
            switch (pair.Key)
            {
                case 500002:
                case 11: player.AddGold(pair.Value); break;
                case 500003:
                case 12: player.AddZuan(pair.Value); break;
                case 500001:
                    player.AddWLWExpLv_10(player.GengHuanID - 1001); break;
                case 1002: player.SetRoleUnlockState(1002); break;
                case 1003: player.SetRoleUnlockState(1003); break;
                case 1004: player.SetRoleUnlockState(1004); break;
                case 1005: player.SetRoleUnlockState(1005); break;
                default: player.AddItem(pair.Key, pair.Value); break;
            }
        }


        // With the index at 0, SureButtonClick and onPurchaseSuccessed do nothing until another
        // gift is set.
        mGiftIndex = 0;

        // A non-empty queue shows the next gift and keeps SAction; an empty one invokes
        // SAction(true).
        if (mGiftQueue != null && mGiftQueue.Count > 0)
        {
            Setdata(mGiftQueue, SAction);
        }
        else if (mGiftQueue != null && mGiftQueue.Count == 0)
        {
            if (SAction != null)
                SAction(true);
        }
        // In the "MainUI" scene the main UI is rebuilt after the grant.
        if (Application.loadedLevelName == "MainUI")
            InitMain.Instance.InitUI();
    }
    /// <summary>
    /// Shows the first index and removes it from the list; an empty list shows nothing. For
    /// example, [3, 7] shows gift 3 and leaves [7]. A later close or grant shows 7 and leaves [],
    /// and the next one ends the panel.
    /// </summary>
    public void Setdata(List<int> index, Action<bool> _saction = null)
    {
        mGiftQueue = index;
        if (mGiftQueue.Count == 1 && mGiftQueue.Count != 0)
        {
            Setdata(mGiftQueue[0], _saction);
            // Remove drops the first element equal to that value, which is the one at index 0.
            mGiftQueue.Remove(mGiftQueue[0]);
        }
        else if (mGiftQueue.Count > 1)
        {
            Setdata(mGiftQueue[0], _saction);
            mGiftQueue.Remove(mGiftQueue[0]);
        }
    }

}
