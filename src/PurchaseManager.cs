/*
 * Keeps the purchase table and turns host billing replies into success or failure callbacks for
 * registered listeners. The single instance loads every PaymentData entry when it is built,
 * registers each with SystemCaller and indexes it by its OrderInfo code. OrderItem records an
 * order marked as ordered and asks SystemCaller to buy. ProcessBill later parses the reply into an
 * IAPPair and queues it, and Process_BillResult drains the queue, paying and notifying on a match
 * and failing otherwise. Notification runs under a lock flag, so listeners that unregister during
 * a callback are removed only after every callback has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PurchaseManager
/// * Manage purchase announcement.
/// * Parsing Bill string from Android.
/// </summary>
public class PurchaseManager : SystemBase
{
    private const float TRADE_BETWEEN_TIME = 15.0f; //交易所需时间
    /// <summary>
    /// Listeners called on each success or failure, in registration order; RegisterNotify keeps
    /// each listener in the list at most once.
    /// </summary>
    private List<IPurchase> mNotifyList = new List<IPurchase>();
    /// <summary>
    /// Listeners that asked to unregister while a notification was running; EndNotify removes them.
    /// </summary>
    private List<IPurchase> mPendingDelList = new List<IPurchase>();
    private bool mLockNotify = false;

    /// <summary>
    /// Purchase table keyed by OrderInfo code; each unit also holds its PaymentData key as mAction,
    /// the number that callers and listeners use.
    /// </summary>
    private Dictionary<string, IAPCodeUnit> mDictIAPCode = new Dictionary<string, IAPCodeUnit>();
    /// <summary>
    /// Valid parsed bills waiting to be handled, processed oldest first by Process_BillResult.
    /// </summary>
    private List<IAPPair> mListIAPResult = new List<IAPPair>();
    private uint mPurchaseMoney = 0;
    /// <summary>
    /// Orders placed and not yet settled; OrderItem adds them with mOrdered set, and ClearCode
    /// drops one once its bill is handled.
    /// </summary>
    private List<IAPOrderCode> mListTargetIAPCode = new List<IAPOrderCode>();

    #region Instance
    /// <summary>
    /// Static mInstance may be used out of Mythread.
    /// </summary>
    private static object mLock = new object();
    private static PurchaseManager mInstance = null;
    public static PurchaseManager Instance
    {
        get
        {
            // The lock makes concurrent first reads of this property build only one instance, and
            // so load the table only once.
            lock(mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new PurchaseManager();
                }
                return mInstance;
            }
        }
    }
    
    public PurchaseManager()
    {		
        // Loading here means the table is ready as soon as Instance is first read.
        LoadTable();
    }
    #endregion

    #region SystemBase

    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        // The communicator survives scene loads so host callbacks reach it in every scene; if a
        // UICommunicator already exists, its Awake destroys this new object.
        GameObject bListenObject = new GameObject("UICommunicator");
        mCommunicator = bListenObject.AddComponent<UICommunicator>();
        GameObject.DontDestroyOnLoad(bListenObject);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        if (null != mCommunicator)
        {
            GameObject.DestroyImmediate(mCommunicator.gameObject);
        }

        mCommunicator = null;
    }
    #endregion

    #region IAPCode

    /// <summary>
    /// Removes only the first entry with this code that is still marked ordered; any further
    /// matches stay in the list.
    /// </summary>
    private void ClearCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                mListTargetIAPCode.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Changes only the first entry with this code whose flag differs; entries already holding the
    /// state are skipped.
    /// </summary>
    private void UpdateCodeState(string code, bool orderState)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered != orderState)
            {
                mListTargetIAPCode[i].mOrdered = orderState;
                break;
            }
        }
    }

    private bool IsOrderedCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when at least one tracked order is not marked ordered.
    /// </summary>
    private bool IsVaildCode()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (!mListTargetIAPCode[i].mOrdered)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Takes the first entry not marked ordered out of the list and returns a new IAPOrderCode
    /// built from it, or null when the list is empty or every entry is ordered.
    /// </summary>
    private IAPOrderCode GetNotOrder()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (!mListTargetIAPCode[i].mOrdered)
            {
                IAPOrderCode result = new IAPOrderCode(mListTargetIAPCode[i]);
                mListTargetIAPCode.RemoveAt(i);
                return result;
            }
        }
        return null;
    }
    #endregion

    #region Register Notify

    public void RegisterNotify(IPurchase notify)
    {

        // Duplicates are ignored. A listener registered during a notification is added at once,
        // and because the loops read Count on each step it is called in that same pass.
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    public void UnRegisterNotify(IPurchase notify)
    {
        // While callbacks run, removing from mNotifyList would shift indices under the notify
        // loop, so the listener is parked in mPendingDelList instead.
        if (!mLockNotify)
        {
            if (mNotifyList.Contains(notify))
            {
                mNotifyList.Remove(notify);
            }
        }
        else
        {
            if(!mPendingDelList.Contains(notify))
                mPendingDelList.Add(notify);
        }
    }
    #endregion

    #region GetItemInfo
    public IAPCodeUnit GetIAPUnit(int val)
    {
        return GetIAPUnit(GetOrderCode(val));
    }

    public IAPCodeUnit GetIAPUnit(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }
        return null;

    }

    public string GetOrderCode(int val)
    {
        // Linear scan returning the first code whose unit has this action; an unknown action gives
        // string.Empty, which makes OrderItem return at once.
        foreach (var key in mDictIAPCode.Keys)
        {
            if (mDictIAPCode[key] != null && mDictIAPCode[key].mAction == val)
                return key;
        }
        return string.Empty;
    }

    private int GetAction(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key].mAction;
        }
        // Unknown codes give 0.
        return 0;
    }

    private IAPCodeUnit GetIAPCode(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }
        return null;
    }
    #endregion

    #region Communicator
    public void OrderItem(int val)
    {
        // The analytics event is sent before the lookup, so it fires even when no code matches the
        // action.
        SingletonNoMono<SystemCaller>.Instance.OnEvent("purchase", val.ToString(), "1");
        OrderItem(GetOrderCode(val),val);
    }

    public void OrderItem(string code,int val)
    {
        if(string.IsNullOrEmpty(code))
            return;
        IAPCodeUnit item = GetIAPCode(code);
        if(item == null) {Logger.Error("Missing Code-" + code);return;}

        // The order is recorded as ordered before the host is asked, because Process_BillResult
        // rejects any bill whose code has no ordered entry.
        IAPOrderCode order = new IAPOrderCode();
        order.mTargetCode = code;
        order.mOrderType = val;
        order.mOrdered = true;

        mListTargetIAPCode.Add(order);
        Logger.Log("ORDER_UNITY-" + item.mAction);

        SingletonNoMono<SystemCaller>.Instance.OrderItem(item.mAction);

        // When BTOffice reports 1 or 2, a bill string built from the code goes straight into
        // ProcessBill, settling the order without a host reply.
        if (SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1 || SingletonNoMono<SystemCaller>.Instance.BTOffice() == 2)
            ProcessBill(code + "@00000000000000100000");
    }

    public void ProcessBill(string str)
    {
        if(string.IsNullOrEmpty(str))
            return;

        // An invalid pair's mOrderId is still used to clear the pending order and report failure,
        // so a rejected reply does not leave the order waiting.
        IAPPair pair = new IAPPair(str);
        if (pair.IsVaild() == false)
        {
            ClearCode(pair.mOrderId);
            NotifyPurchaseFailed(pair.mOrderId);
            return;
        }

        // Queued and then drained, so this pair and any still waiting are handled in arrival order
        // by the same call.
        mListIAPResult.Add(pair);

        Process_BillResult();
        
    }

    public void Process_BillResult()
    {        
        // Expects at least one queued pair, since indexing [0] on an empty list throws. Pairs
        // reach the queue only after passing IsVaild in ProcessBill.
        IAPPair pair = mListIAPResult[0];
        if (pair.IsVaild())
        {
            Process_BillResult(pair.mOrderId);
        }
        else
        {
            NotifyPurchaseFailed(pair.mOrderId);
        }

        // The head is removed before recursing so each call handles the next pair; the recursion
        // depth grows with the queue length.
        mListIAPResult.RemoveAt(0);
        ClearCode(pair.mOrderId);

        if (mListIAPResult.Count > 0)
        {
            Process_BillResult();
        }

        if (mListTargetIAPCode.Count == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Process Android purchase message response
    /// </summary>
    /// <param name="str">order code</param>
    private void Process_BillResult(string str)
    {
        if ( string.IsNullOrEmpty(str) )
        {
            NotifyPurchaseFailed(string.Empty);
            return;
        }

        // Three checks must pass in turn: the code is in the table, an ordered entry for it
        // exists, and its unit is not null. Each rejection clears the pending order and sends the
        // failure callback.
        if (!mDictIAPCode.ContainsKey(str))
        {
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }
        if ( !IsOrderedCode(str))
        {
            Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        IAPCodeUnit code = GetIAPCode(str);
        if( code == null)
        {
            Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        // The payment report takes the action number as text. Listeners are then told through the
        // unit's mCode, which equals str here because the table is keyed by mCode.
        SingletonNoMono<SystemCaller>.Instance.PayMent(code.mAction.ToString(), 8);
        NotifyPurchaseSuccessed(code.mCode);
    }
    #endregion

    #region Purchase Announcement

    private void NotifyPurchaseSuccessed(string purchaseCode)
    {
        // Codes not in the table notify nobody; listeners receive the unit's action number, not
        // the code.
        IAPCodeUnit code = GetIAPUnit(purchaseCode);
        if (code != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; i++)
            {
                mNotifyList[i].onPurchaseSuccessed(code.mAction);
            }
            EndNotify();
        }
    }

    private void NotifyPurchaseFailed(string purchaseCode)
    {
        // Only codes present in the table reach listeners, and the failure callback carries no
        // detail about the order.
        IAPCodeUnit code = GetIAPUnit(purchaseCode);
        if (code != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; i++)
            {
                mNotifyList[i].onPurchaseFailed();
            }
            EndNotify();
        }
    }
    #endregion
    #region Table

    private void LoadTable()
    {
        LoadXMLTable();
    }
    #endregion
    #region Notify

    private void BeginNotify()
    {
        // Paired with EndNotify around each callback loop, so unregistration waits until the loop
        // ends.
        mLockNotify = true;
    }

    private void EndNotify()
    {
        mLockNotify = false;

        // Applies deferred unregistrations, skips listeners that are already gone, and empties the
        // pending list for the next notification.
        if (mPendingDelList.Count > 0)
        {
            for (int i = 0; i < mPendingDelList.Count; i++)
            {
                if (mNotifyList.Contains(mPendingDelList[i]))
                {
                    mNotifyList.Remove(mPendingDelList[i]);
                }
            }
            mPendingDelList.Clear();
        }
    }
    #endregion
    #region XML
    private UICommunicator mCommunicator;
    private void LoadXMLTable()
	{
        // Each PaymentData key becomes mAction and its OrderInfo becomes the table key, so Add
        // throws if two entries share an OrderInfo.
        foreach(var key in ConfigDataT<PaymentData>.dataMap.Keys)
        {
            SingletonNoMono<SystemCaller>.Instance.SetupOrderList(key, ConfigDataT<PaymentData>.dataMap[key].GiftName, ConfigDataT<PaymentData>.dataMap[key].GiftName, ConfigDataT<PaymentData>.dataMap[key].OrderInfo, ConfigDataT<PaymentData>.dataMap[key].Price);

            IAPCodeUnit code = new IAPCodeUnit();
            code.mGiftName = ConfigDataT<PaymentData>.dataMap[key].GiftName;
            code.mPrice = ConfigDataT<PaymentData>.dataMap[key].Price;
            code.mAction = key;
            code.mCode = ConfigDataT<PaymentData>.dataMap[key].OrderInfo;
            mDictIAPCode.Add(code.mCode, code);
        }
    }
    #endregion
}
