/*
 * Manages the game's UI as a lazily created singleton. On system init it instantiates the
 * PDUIPanel root, loads each panel prefab under it in a hidden state, and marks the root to
 * survive scene loads. Callers then fetch a panel by object name through that root, set its page
 * name to the type name and call Create before using it. The gift and tip helpers build on this
 * lookup, and PackageFilter decides which gift ids may be shown from the player's level progress
 * and the SystemCaller switches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 这是一个UI管理器，统一调度游戏中需要使用LIUI系统的地方.
/// </summary>
public class UIManager : SystemBase
{
    #region Create

    private static object mLock = new object();

    private static UIManager mInstance = null;

    public static UIManager Instance
    {
        get
        {
            // The lock makes the null check and the creation atomic, so concurrent first calls get
            // one shared instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance =new UIManager();
                }
                return mInstance;
            }
        }
    }

    public UIManager() { }

    #endregion

    #region MemberVar

    // UI目录.
    private const string UIPath = "PigDream/NewUIPanel/{0}";

    // UI实例.
    private GameObject mUI;

    // UI列表.
    List<CarUIBase> mUIList=new List<CarUIBase>();

    #endregion

    #region SystemBase

    protected override void OnSystemInit()
    {
        base.OnSystemInit();

        // 创建UI预设.
        ResGameObject pUI = ObjectLoader.LoadGameObject("PigDream/PDUIPanel", true);
        mUI = Object.Instantiate(pUI.pPrefab);
        mUI.name = "PDUIPanel";
        mUI.transform.localPosition = Vector3.zero;
        mUI.transform.localRotation = Quaternion.identity;
        mUI.transform.localScale = Vector3.one;
        pUI.Destroy();

        // 创建游戏中常驻的UI面板.
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDMainPanel", "PDMainPanel");

        // CreateUIPanelMethod builds its path from UIPath, so these calls load from the same
        // folder as the explicit CreateUIPanel paths beside them.
        CreateUIPanelMethod("PDComplaintPanel");
        CreateUIPanelMethod("PDAboutPanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDPackagePanel", "PDPackagePanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDAchievePanel", "PDAchievePanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDRolePanel", "PDRolePanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDCheckDayPanel", "PDCheckDayPanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDSetPanel", "PDSetPanel");
        CreateUIPanelMethod("PDShopPanel");
        CreateUIPanel(mUI, "PigDream/NewUIPanel/PDGiftPanel", "PDGiftPanel");
        CreateUIPanelMethod("PDTipPanel");
        CreateUIPanelMethod("GameStartPanel");

        // 保证UI不被销毁.
        Object.DontDestroyOnLoad(mUI);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        // Only the list is cleared; the root object and its panels are not destroyed here.
        mUIList.Clear();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // && short-circuits, so Player.GetInstance() is only queried on the frame Escape is
        // pressed.
        if (Input.GetKeyDown(KeyCode.Escape)&&Player.GetInstance().Xinshou2)
        {
            SingletonNoMono<SystemCaller>.Instance.QuitGame();
        }
    }



    private void CreateUIPanelMethod(string uiName)
    {
        CreateUIPanel(mUI, string.Format(UIPath, uiName), uiName);
    }

    /// <summary>
    /// 创建固定UI面板.
    /// </summary>
    /// <param name="goParent">UI父节点.</param>
    /// <param name="uiNamePath">UI路径.</param>
    /// <param name="uiName">UI名.</param>
    private void CreateUIPanel(GameObject goParent, string uiNamePath, string uiName)
    {
        // 加载UI.
        ResGameObject pUI = ObjectLoader.LoadGameObject(uiNamePath, true);

        // A failed load skips only this panel; the rest of OnSystemInit still runs.
        if (pUI == null)
        {
            // 加载UI失败 直接返回.
            return;
        }

        // 实例化UI.
        GameObject goUI = Object.Instantiate(pUI.pPrefab);

        // 释放原始的资源.
        pUI.Destroy();

        if (null == goUI)
        {
            // 实例化失败 直接返回.
            return;
        }

        // 设置UI父节点，坐标，名称.
        goUI.name = uiName;
        // Passing false keeps the prefab's local values relative to the root, and the next lines
        // then reset them.
        goUI.transform.SetParent(goParent.transform, false);
        goUI.transform.localPosition = Vector3.zero;
        goUI.transform.localRotation = Quaternion.identity;
        goUI.transform.localScale = Vector3.one;

        // 隐藏.
        goUI.SetActive(false);
    }

    #endregion

    /// <summary>
    /// 合并两个脚本CreateMainPanel 和 GetPanel
    /// </summary>
    /// <typeparam name="T"> UI脚本名字 </typeparam>
    /// <param name="namePanel"> UI 物体名字 </param>
    /// <returns> 返回显示UI的脚本</returns>
    public T CreateUIManagerPanel<T>(string namePanel) where T : CarUIBase
    {
        // The root is looked up by the name OnSystemInit gave it on every call; Transform.Find on
        // it reaches the panel even while that panel is inactive.
        var canvas = GameObject.Find("PDUIPanel");
        T panel = canvas.transform.Find(namePanel).GetComponent<T>();
        // pPageName becomes the generic type's name, e.g. "PDGiftPanel" for
        // CreateUIManagerPanel<PDGiftPanel>, before Create runs.
        panel.pPageName = typeof(T).ToString();
        panel.Create();
        return panel;
    }

    /// <summary>
    /// 外部调用方法
    /// </summary>
    /// <typeparam name="T">一个CarUIBase的脚本类型，便于调用</typeparam>
    /// <param name="namePanel">每个UI预设体里的物体名称</param>
    /// <returns></returns>
    public T GetUIManagerPanel<T>(string namePanel) where T : CarUIBase
    {
        var canvas = GameObject.Find("PDUIPanel");
        T panel = canvas.transform.Find(namePanel).GetComponent<T>();
        panel.pPageName = typeof(T).ToString();
        panel.Create();
        return panel;
    }

    public void ShowTip(PDTipPanel.VoidDelegate Confirm = null, PDTipPanel.VoidDelegate Cancel = null, TipType tipType = TipType.ConfirmCancle, string TipString = "Tip")
    {
        // Each call overwrites the previous OnTipConfirm and OnTipCancel before Show, so passing
        // null clears a callback left from an earlier tip.
        var pTipPanel = GetUIManagerPanel<PDTipPanel>("PDTipPanel");
        Debug.Log(tipType.ToString());
        pTipPanel.SetStateData(tipType, TipString);
        pTipPanel.OnTipCancel = Cancel;
        pTipPanel.OnTipConfirm = Confirm;

        pTipPanel.Show();
    }

    // 礼包界面
    /// <summary>
    /// 单个购买方式
    /// </summary>
    /// <param name="index"></param>
    /// <param name="_sAction"></param>
    public  void GiftClickSingle(int index,System.Action<bool> _sAction = null)
    {
        // Passes index with the optional callback; GiftClick below makes the same call with no
        // callback.
        var pGiftPanel = Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel");
        if (pGiftPanel != null)
        {
            pGiftPanel.Setdata(index, _sAction);
            pGiftPanel.Show();
        }
       
    }
    public  void GiftClick(int index)
    {
        var pGiftPanel = Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel");
        if (pGiftPanel != null)
        {
            pGiftPanel.Setdata(index,null);
            pGiftPanel.Show();
        }
    }

    /// <summary>
    /// 游戏中和游戏 外礼包的文档没有明确分清.可以根据游戏状态来开关功能,因为游戏状态必须先退出游戏才能去激活购买.
    /// 外部调用需赋值状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="_sAction"></param>
    /// <param name="_ingame"> 游戏中提供(1),游戏外提供(0)的道具</param>
    public  void GiftClickList(List<int> index,System.Action<bool> _sAction = null,int _ingame = 0) 
    {
        // Only ids that survive PackageFilter reach the panel. When none survive, no panel is
        // shown and the callback runs with true right away: for example, ids [0, 5] where 5 is
        // filtered out give an empty list.
        List<int> p_filterAll = PackageFilter(index, 0, _ingame);
        if (p_filterAll.Count > 0)
        {
            if (p_filterAll.Count > 0)
            {
                var pGiftPanel = Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel");
                if (pGiftPanel != null)
                {
                    pGiftPanel.Setdata(p_filterAll, _sAction);
                    pGiftPanel.Show(); 
                }
            }
        }
        else
        {
            if (_sAction != null)
            {
                _sAction(true);
            }
            
        }
        
    }

    #region 限制开放礼包
    /// <summary>
    /// 礼包界面过滤掉n级下未开放的物品
    /// </summary>
    /// <param name="p_filter">道地物品的传值</param>
    /// <param name="Offset">偏移量</param>
    /// <param name="_ingame">游戏中提供(1),游戏外提供(0)的道具</param>
    public List<int> PackageFilter(List<int> p_filter, int Offset = 0,int _ingame = 0)
    {
        // Ids keep their input order and duplicates are each checked. 0 is skipped, and ids whose
        // GiftData type is above 4 match neither branch and are left out.
        List<int> kept = new List<int>();
        foreach (var i in p_filter)
        {
            if (i == 0)
            {
                continue;
            }
            // 容错的排序,以主关卡需开启的顺序
            if (ConfigDataT<GiftData>.dataMap[i].type < 4)
            {
                // >=3 控制台 功能B=1 || 大于第二关 功能A=1 
                if ((Player.GetInstance().GuankaID >= 3 || (Player.GetInstance().IsVictory_Flag == true && Player.GetInstance().GuankaID == 2)) && SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 0)
                {
                    continue;
                }
                // <2 主关卡功能A=1 游戏中提供的道具
                // === 2 大于第二关 功能A=1
                else if ((Player.GetInstance().GuankaID < 2 || (Player.GetInstance().IsVictory_Flag == false && Player.GetInstance().GuankaID == 2)) && 
                    (SingletonNoMono<SystemCaller>.Instance.DropA_Function() == 0 && _ingame == 0 || SingletonNoMono<SystemCaller>.Instance.DropE_Function() == 0 && _ingame == 1) )
                {
                    continue;
                    
                }
                kept.Add(i);
            }
            // 道具如果免费则不顾及1-2级的条件
            else if (ConfigDataT<GiftData>.dataMap[i].type == 4)
            {
                // Free items (type 4) ignore DropB and DropA. They are all dropped when
                // DropFree_Function is 0, and below the level 2 point they are also dropped in
                // game when DropE_Function is 0.
                if (SingletonNoMono<SystemCaller>.Instance.DropFree_Function() == 0)
                {
                    continue;
                }
                // <2 主关卡功能A=1 游戏中提供的道具
                // === 2 大于第二关 功能A=1
                if ((Player.GetInstance().GuankaID < 2 || (Player.GetInstance().IsVictory_Flag == false && Player.GetInstance().GuankaID == 2)) &&
                    ( SingletonNoMono<SystemCaller>.Instance.DropE_Function() == 0 && _ingame == 1))
                {
                    continue;
                }
                kept.Add(i);
            }

        }
        return kept;
    }

    /// <summary>
    /// 限制list下标 保护道具越界
    /// </summary>
    /// <param name="_list"> list 集合 </param>
    /// <param name="_index">要获取的下标号</param>
    /// <returns>集合， 超出集合的提示</returns>
    public bool ListGet(List<int> _list, int _index)
    {
        // Returns true when _index is below _list.Count: for a 3-item list, 2 gives true and 3
        // gives false.
        if (_index >= _list.Count)
        {
            return false;
        }
        return true;
    }
    #endregion
}
