/*
 * Receives string callbacks and applies them to game state. Bill results go to PurchaseManager,
 * gift codes grant currency or items, and other calls pause or resume time, store package and user
 * flags, toggle music or keep extra characters. Only the first instance survives, and it is kept
 * across scenes. Several handlers save the player or refresh whichever scene UI is open.
 */
using UnityEngine;

/// <summary>
/// UICommunicator
/// 作用:UI相关回调信息交流处理
/// </summary>
public class UICommunicator : MonoBehaviour
{
    public static UICommunicator instance;
    private float mLastTimeScale = 1;
    // Set from the host's pause to its continue, so a repeated pause keeps the time scale saved first.
    private bool mHostPaused;

    //这些字符是这次增加的特殊字符
    [HideInInspector]
    public string AddCharsFirst = string.Empty;
    [HideInInspector]
    public string AddCharsSecond = string.Empty;
    [HideInInspector]
    public string AddCharsThird = string.Empty;
    [HideInInspector]
    public string AddCharsFourth = string.Empty;
    [HideInInspector]
    public string AddCharsFifth = string.Empty;

    void Awake()
    {
        // The first instance is kept across scenes, and any later one destroys its own object, so
        // callbacks reach only the first.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void OnBillingFinish(string str)
    {
        PurchaseManager.Instance.ProcessBill(str);
    }

    //检测计费点并发放
    public void ActivityGift(string str)
    {
        //如果点的是原版游戏的礼包，或者未找出
        if (!isGiftUseful(str))
        {
            return;
        }

        // Only strings that isGiftUseful accepts reach here, so the parsing below cannot throw on
        // this path.
        ActionPackageSendCoods(str);
    }

    //增加物品
    public void ActionPackageSendCoods(string str)
    {
        // Expects "id:count", and int.Parse throws on other input when this is called directly.
        // For example, "500003:50" adds 50 through AddZuan and refreshes the currency display,
        // while "500006:1" goes to AddItem and the package panel.
        string[] itemstorage = str.Split(':');
      
        Player info = Player.GetInstance();
        int idMark = int.Parse(itemstorage[0]);
        int numMark = int.Parse(itemstorage[1]);

        switch (idMark)
        {
            case 500002:
                info.AddGold2(numMark);
                RefreshUI();
                break;
            case 500003:
                info.AddZuan(numMark);
                RefreshUI();
                break;
            default:
                info.AddItem(idMark, numMark);
                RefreshPackage();
                break;
        }
    }

    //这个函数判断所给字符串是否为数字
    bool isNumeric(string s)
    {
        // Anything int.Parse rejects counts as non-numeric, so "12a" or a value beyond the int
        // range is refused, while "-5" passes.
        bool isnum = true;
        try
        {
            int.Parse(s);
        }
        catch
        {
            isnum = false;
         }
        return isnum;
    }

    //判断是不是有效的礼包码
    bool isGiftUseful(string str)
    {
        string[] subStr = str.Split(':');
        // Requires exactly two parts that are both valid ints: "500002:100" passes, while "500002"
        // and "500002:1:2" fail. The id must then be one of the six listed cases.
        if (subStr == null || subStr.Length != 2 || !isNumeric(subStr[0]) || !isNumeric(subStr[1]))
        {
            return false;
        }
        bool flag = true;
        switch (int.Parse(subStr[0]))
        {
            case 500006: break;//卖车
            case 500016: break;//卖武器
            case 500025: break;//卖车
            case 500020: break;//卖卡坦道具
            case 500002: break;//卖金币
            case 500003: break;//卖钻石
            default:
                flag = false;
                break;

        }
        return flag;
    }

    //刷新UI界面
    void RefreshUI()
    {
        // Currency displays refresh only in the scenes 1001, 1002, 1003 and MainUI; other scenes
        // get no update.
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            InfoGameDate.Instance.UpUIGold();
            InfoGameDate.Instance.UpUIZuan();
        }
        else if (Application.loadedLevelName == "MainUI")
        {
            InitMain.Instance.InitUI();
        }
    }

    //刷新背包
    void RefreshPackage()
    {
        PDPackagePanel packpanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
       if (packpanel != null)
       {
           // The grid is redrawn only while the panel is shown.
           if (packpanel.pIsShow)
           {
               packpanel.pGridItem.UpdateShow();
           }
       }
    }

    public void SetBuyInfo_Start(string str)
    {
        // The argument is ignored; any call sets the flag to 1.
        SingletonNoMono<SystemCaller>.Instance.SetBuyInfo_Use = 1;
    }

    /// <summary>
    /// Each of the first five characters goes to its own field, and missing positions become empty.
    /// For example, "ab" gives First "a" and Second "b", with the other three empty. Characters
    /// past the fifth are ignored.
    /// </summary>
    public void SetAddcharacters(string str)
    {
        //第五个
        if (str.Length >=5)
        {
            AddCharsFifth = str.Substring(4, 1);
        }
        else
        {
            AddCharsFifth = string.Empty;
        }

        //第四个
        if (str.Length >=4)
        {
            AddCharsFourth = str.Substring(3, 1);
        }
        else
        {
            AddCharsFourth = string.Empty;
        }

        //第三个
        if (str.Length >=3)
        {
            AddCharsThird = str.Substring(2, 1);
        }
        else
        {
            AddCharsThird = string.Empty;
        }

        //第二个
        if (str.Length >= 2)
        {
            AddCharsSecond = str.Substring(1, 1);
        }
        else
        {
            AddCharsSecond = string.Empty;
        }

        //第一个
        if (str.Length >= 1)
        {
            AddCharsFirst = str.Substring(0, 1);
        }
        else
        {
            AddCharsFirst = string.Empty;
        }
    }

    public void GamePause(string str)
    {
        // With a scale of 1, the first pause saves 1; a second pause before continue keeps 1 saved
        // instead of the 0 set below.
        if (!mHostPaused)
        {
            mLastTimeScale = Time.timeScale;
        }
        mHostPaused = true;
        Time.timeScale = 0;
    }

    public void GameContinue(string str)
    {
        // Cleared before the checks below, so if one of them keeps time frozen, a later pause
        // saves the current scale of 0.
        mHostPaused = false;
        // In battle scenes time stays stopped while the gift or tip panel is shown or the player
        // has paused the game; elsewhere the saved scale is restored at once.
        if (Application.loadedLevelName == "1001" || Application.loadedLevelName == "1002" || Application.loadedLevelName == "1003")
        {
            PDGiftPanel giftPanel = UIManager.Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel");
            if (giftPanel.pIsShow)
            {
                return;
            }

            PDTipPanel tipPanel = UIManager.Instance.CreateUIManagerPanel<PDTipPanel>("PDTipPanel");
            if (tipPanel.pIsShow)
            {
                return;
            }

            Player info = Player.GetInstance();

            if (info.pIsGamePause)
            {
                return;
            }

            Time.timeScale = mLastTimeScale;
        }
        else
        {
            Time.timeScale = mLastTimeScale;
        }
    }

    public void ShowPackageID(string str)
    {
        Player info = Player.GetInstance();
        // The id is stored before any check, but the early return below skips Savedata.
        info.Random_PackageID = int.Parse(str);

        if (info.Random_Act == 2)
        {
            return;
        }

        // When DropC_Act is 1, the gift panel shows this package only if it is already shown.
        // Random_Act becomes 2 whenever the panel exists, and DropC_Act is reset. Otherwise
        // Random_Act is set to 1.
        if (info.DropC_Act == 1)
        {
            PDGiftPanel giftPanel = UIManager.Instance.CreateUIManagerPanel<PDGiftPanel>("PDGiftPanel");
            if (giftPanel != null)
            {
                if (giftPanel.pIsShow == true)
                {
                    giftPanel.Setdata(info.Random_PackageID, null);
                    giftPanel.Show();
                }
                info.Random_Act = 2;
            }

            info.DropC_Act = 0;
        }
        else
        {
            info.Random_Act = 1;
        }
        info.Savedata();
    }

    public void WoSilentUserCheck(string str)
    {
        Player info = Player.GetInstance();

        // The values 1, 2 and 3 are stored as they are in slot 17, and any other number is stored
        // as 0; text that is not an int makes int.Parse throw before anything is saved.
        switch(int.Parse(str))
        {
            case 1: info.SpecialPacks[17] = 1;
                break;
            case 2: info.SpecialPacks[17] = 2;
                break;
            case 3: info.SpecialPacks[17] = 3;
                break;
            default: info.SpecialPacks[17] = 0;
                break;
        }
        info.Savedata();

    }

    /// <summary>
    /// 音乐关闭
    /// </summary>
    /// <param name="str"></param>
    public void TurnOffMusic(string str) 
    {
        Debug.LogError("Music statue:Slience=" + str);
        // Disables the player's audio listener, sets StopMusic and stops the music; TurnOnMusic
        // reverses all three.
        Player.GetInstance()._Listener.enabled = false;
        Player.GetInstance().StopMusic = true;
        Player.GetInstance()._Music.Stop();
    }

    /// <summary>
    /// 音乐播放
    /// </summary>
    /// <param name="str"></param>
    public void TurnOnMusic(string str)
    {
        Debug.LogError("Music statue:Normal =" + str);
        Player.GetInstance()._Listener.enabled = true;
        Player.GetInstance().StopMusic = false;
        Player.GetInstance()._Music.Play();
    }

}
