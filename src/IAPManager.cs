/*
 * Plain data types for in-app purchases: a product entry, a parsed pair of order and trade ids
 * with a validity check, an order that holds a partial copy of a product, and a copyable order
 * code.
 */
using UnityEngine;
using System.Security.Cryptography;

public class IAPCodeUnit
{
	public string mCode;
	public string mPlatformCode;
	public int mAction;
	public string mValue;
	public string mDesc;
	public int mVal;
	public int mGiveCoin;
	public int mGiveGem;
	public string mGiftName;
	/// <summary>
	/// 价格
	/// </summary>
	public long mPrice;
}

class IAPPair
{
	private const string DEFAULT_FAILED_CODE = "00000000000000000000";
	public string mOrderId = string.Empty;
	public string mTradeId = string.Empty;

	public IAPPair(string str)
	{
		// "A@B" gives order id A and trade id B, while input with no '@' leaves both empty, so
		// IsVaild returns false.
		string[] l_param = str.Split("@"[0]);
		if (l_param == null || l_param.Length < 2)
		{
			return;
		}
		mOrderId = l_param[0];
		mTradeId = l_param[1];
	}

	public bool IsVaild()
	{
		bool l_flg = !string.IsNullOrEmpty(mOrderId);
		if (l_flg)
		{
			// A pair is valid only with a non-empty order id and a trade id that differs from
			// DEFAULT_FAILED_CODE.
			return mTradeId != DEFAULT_FAILED_CODE;
		}
		return l_flg;
	}
}

class OrderUnit
{
	public IAPCodeUnit mUnit;

	public void SetUnit(IAPCodeUnit unit)
	{
		// Only the five fields below are copied, so mVal, the gift fields and mPrice keep their
		// defaults.
		mUnit = new IAPCodeUnit();
		mUnit.mCode = unit.mCode;
		mUnit.mPlatformCode = unit.mPlatformCode;
		mUnit.mAction = unit.mAction;
		mUnit.mValue = unit.mValue;
		mUnit.mDesc = unit.mDesc;
	}
}

class IAPOrderCode
{
	public string mTargetCode = string.Empty;
	public int mOrderType;
	public bool mOrdered;

	public IAPOrderCode()
	{
	}

	public IAPOrderCode(IAPOrderCode other)
	{
		this.mTargetCode = other.mTargetCode;
		this.mOrderType = other.mOrderType;
		this.mOrdered = other.mOrdered;
	}
}
