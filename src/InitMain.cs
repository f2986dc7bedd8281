/*
 * Drives the main scene's UI and hero display. Awake builds the main and shop panels through
 * UIManager, takes the main panel's widgets into this component's fields, and looks up the five
 * hero objects and their Animators. Start reads the Player singleton to set guide objects, music
 * and the level, gold, diamond and experience display, then chooses which hero to show. SetJiaoSe
 * and SetJiaoSe2 show one hero and start an idle loop. In that loop, SetAction,
 * StopAction1/StopAction2 and SetActionAgain call each other through Invoke and share actionNum.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InitMain : MonoBehaviour
{
    public Text player_lv;     //玩家等级
    public Text player_gold;   //玩家金币
    public Text player_zuan;   //玩家钻石
    public Image player_exp;   //玩家经验条
    public Text player_expText;//玩家经验百分比

    public UpDataWLW wlw;//获取主角曲相图
    public Animator[]ation;//武林外--动画
    public Animator[] ation2;//武林外--动画
    public float[] idie1Time;//武林外--动画时间
    public float[] idie2Time;//武林外--动画时间

    /// <summary>
    /// 角色集合
    /// </summary>
    public GameObject[] jiaose;
    public GameObject[] texiao1;
    public GameObject[] texiao2;
    public GameObject _object_xinshou;
    public GameObject _object_xinshou2;
    public GameObject _object_xinshou3;
    public GameObject zhaohuan;
    /// <summary>
    /// Index of the hero whose idle loop is running. SetAction sets it, and the Invoke callbacks
    /// read it.
    /// </summary>
    private int actionNum;//播放待机动画的角色

    private InitMain()
    {
    }

    static private object mLock = new object();
    static private InitMain mInstance = null;
    /// <summary>
    /// Found lazily by the "InitUI" tag on first access and cached after that. The lock makes only
    /// one caller do the lookup.
    /// </summary>
    static public InitMain Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = GameObject.FindGameObjectWithTag("InitUI").GetComponent<InitMain>();
                }
                return mInstance;
            }
        }
    }
    void Awake()
    {

        // The widget fields are filled from this panel. Start and InitUI use them, so Awake has to
        // run before either of them.
        PDMainPanel mainPanel = UIManager.Instance.CreateUIManagerPanel<PDMainPanel>("PDMainPanel");
        if (mainPanel != null)
        {
            player_lv = mainPanel.pPlayer;
            player_gold = mainPanel.pGold;
            player_zuan = mainPanel.pZuan;
            player_exp = mainPanel.pExpImg;
            player_expText = mainPanel.pExp;
            _object_xinshou = mainPanel.pXinshou;
            _object_xinshou2 = mainPanel.pXinshou2;
            _object_xinshou3 = mainPanel.pXinshou3;
            zhaohuan = mainPanel.pJieSuo;
            mainPanel.Show();

            
            
        }
        PDShopPanel shopPanel = UIManager.Instance.CreateUIManagerPanel<PDShopPanel>("PDShopPanel");
        if (shopPanel != null)
        {
            shopPanel.UpdateStoreJustOnce();
        }
        jiaose = null;
        if (jiaose == null)
        {
            jiaose = new GameObject[5];
            for (int i = 0; i < jiaose.Length; i++)
            {
                // "W100" plus i+1 gives W1001 to W1005. Index i therefore stands for role ID
                // 1001+i, which is the mapping SetJiaoSe relies on.
                jiaose[i] = GameObject.Find("scene/Roles/W100"+(i+1)).gameObject;
            }
        }
        
        ation = null;
        if (ation == null)
        {
            // The Animators are built from jiaose, so this step must come after the hero lookup
            // above.
            ation = new Animator[5];
            for (int i = 0; i < ation.Length; i++)
            {
                ation[i] = jiaose[i].GetComponent<Animator>();
            }

        }
    }

    void Start()
    {
        Player play = Player.GetInstance();
        play.MainScenetaozhuang = true;
        if (!play.Xinshou)
        {
            _object_xinshou.SetActive(true);
            _object_xinshou.GetComponent<IsXinshouEvent>().SetXinshou1(false);
            play.XinShouDate();
            play.isxinshouShezhi = true;
        }
        else
        {
            _object_xinshou.SetActive(false);
            if (!play.Xinshou2)
            {
                _object_xinshou2.SetActive(true);
            }
            else
            {
                _object_xinshou2.SetActive(false);
            }
        }
        if (play.gameMusic)
        {
            if (!play.StopMusic)
            {
                Player.GetInstance().Set_Music(true);
            }
            play.gameMusic = false;
        }
        player_lv.text = play.player_lv.ToString();
        float gold = 0;
        // Gold above 10000 is shown in units of ten thousand with two decimals. For example, 25000
        // becomes "2.50万", while exactly 10000 is shown as "10000".
        if (play.gold > 10000)
        {
            gold = play.gold / 10000f;
            player_gold.text = gold.ToString("F") + "万";
        }
        else
        {
            gold = play.gold;
            player_gold.text = gold.ToString();
        }
        player_zuan.text = play.zuan.ToString();
        int maxexp = play.ReturnExp(play.player_lv);
        // Fill is the share of the current level's requirement. For example, 30 of 120 gives 0.25
        // and the text "25.0%".
        float playerexp = (float)play.player_exp / (float)maxexp;
        player_exp.fillAmount = playerexp;

        player_expText.text = ((float)play.player_exp / (float)play.ReturnExp(play.player_lv) * 100f).ToString("F1") + "%";

        // While the second guide step is not done, the player's own hero is always shown. After
        // it, a hero picked by GetSuoNumber can be shown instead, and the zhaohuan object is
        // turned on.
        if (!play.Xinshou2)
        {
            wlw.InitWLWData(play.player_roleID);
            play.GengHuanID = play.player_roleID;
            play.NewQieHuanID = play.player_roleID;
            SetJiaoSe();
        }
        else
        {
            if (play.TaoZhuangKey)
            {
                int number = GetSuoNumber();
                // 9 means no hero among the first five has Role_suo false.
                if (number == 9)
                {
                    
                    wlw.InitWLWData(play.player_roleID);
                    play.GengHuanID = play.player_roleID;
                    play.NewQieHuanID = play.player_roleID;
                    SetJiaoSe();
                }
                else
                {
                    // Index 0–4 maps back to role ID 1001–1005.
                    wlw.InitWLWData(number + 1001);
                    play.GengHuanID = number + 1001;
                    play.NewQieHuanID = number + 1001;
                    SetJiaoSe2(number);
                    zhaohuan.SetActive(true);
                }
            }
            else
            {
                wlw.InitWLWData(play.player_roleID);
                play.GengHuanID = play.player_roleID;
                play.NewQieHuanID = play.player_roleID;
                SetJiaoSe();
            }
        }

    }
    /// <summary>
    /// Works like the hero choice in Start, but searches only the first num heroes. On 9 it falls
    /// back to the player's own hero and hides zhaohuan.
    /// </summary>
    public void TaoZhuang(int num)
    {
        int number = GetSuoNumber2(num);
        if (number == 9)
        {
            SetJiaoSe();
            zhaohuan.SetActive(false);
        }
        else
        {
            SetJiaoSe2(number);
            zhaohuan.SetActive(true);
            Player.GetInstance().NewQieHuanID = number + 1001;
        }
        Player.GetInstance().MainScenetaozhuang = false;
    }
    /// <summary>
    /// The loop does not stop at the first match, so the highest index with Role_suo false wins.
    /// For example, if indexes 1 and 3 qualify, the result is 3. If none do, the result is 9.
    /// </summary>
    private int GetSuoNumber()
    {
        int number = 9;
        for (int i = 0; i < 5; i++)
        {
            if (!Player.GetInstance().Roledata[i].Role_suo)
            {
                number = i;
            }
        }
        return number;
    }
    /// <summary>
    /// Same search as GetSuoNumber over indexes 0 to key-1. A key of 0 returns 9, and key must not
    /// be larger than the Roledata length.
    /// </summary>
    private int GetSuoNumber2(int key)
    {
        int number = 9;
        for (int i = 0; i < key; i++)
        {
            if (!Player.GetInstance().Roledata[i].Role_suo)
            {
                number = i;
            }
        }
        return number;
    }
    /// <summary>
    /// Repeats Start's stat display so the text and bar can be refreshed after player values
    /// change.
    /// </summary>
    public void InitUI()
    {
        Player play = Player.GetInstance();
        player_lv.text = play.player_lv.ToString();
        float gold = 0;
        if (play.gold > 10000)
        {
            gold = play.gold / 10000f;
            player_gold.text = gold.ToString("F") + "万";
        }
        else
        {
            gold = play.gold;
            player_gold.text = gold.ToString();
        }
        player_zuan.text = play.zuan.ToString();
        int maxexp = play.ReturnExp(play.player_lv);
        float playerexp = (float)play.player_exp / (float)maxexp;
        player_exp.fillAmount = playerexp;

        player_expText.text = ((float)play.player_exp / (float)play.ReturnExp(play.player_lv) * 100f).ToString("F1") + "%";
    }
    public void SetJiaoSeActive(bool or)
    {
        for (int i = 0; i < 5; i++)
        {
            jiaose[i].SetActive(or);
        }
    }
    /// <summary>设置角色</summary>
    public void SetJiaoSe()
    {
        // player_roleID must be between 1001 and 1005. Otherwise the index is outside the
        // five-element ation and jiaose arrays.
        SetAction(Player.GetInstance().player_roleID - 1001);
        int roleIndex = Player.GetInstance().player_roleID - 1001;
        for (int i = 0; i < 5; i++)
        {
            if (roleIndex == i)
            {
                jiaose[i].SetActive(true);
            }
            else
            {
                jiaose[i].SetActive(false);
            }

        }
    }
    ///<summary>设置角色2</summary>
    public void SetJiaoSe2(int num)
    {
        SetAction(num);
        for (int i = 0; i < 5; i++)
        {
            if (num == i)
            {
                jiaose[i].SetActive(true);
            }
            else
            {
                jiaose[i].SetActive(false);
            }

        }
    }

    /// <summary>设置角色动态</summary>
    public void SetAction(int num)
    {
        // Cancels every pending Invoke on this component, so an earlier hero's stop or restart
        // callback cannot fire after a switch to another hero.
        CancelInvoke();
        actionNum = num;
        // The integer overload excludes the upper bound, so the result is 1 or 2, which picks one
        // of the two idle animations.
        int randomnum = UnityEngine.Random.Range(1, 3);
        if (randomnum == 1)
        {
            ation[num].SetBool("Daiji1", true);
            // idie1Time and idie2Time need an entry for each hero index. The method names in the
            // Invoke strings must match the methods exactly, or the callback never fires.
            Invoke("StopAction1", idie1Time[num]);
            
        }
        else
        {
            ation[num].SetBool("Daiji2", true);
            Invoke("StopAction2", idie2Time[num]);
            
        }
    }
    private void StopAction1()
    {
        // The hero is the one whose animation SetAction started last.
        ation[actionNum].SetBool("Daiji1", false);
        // The wait before the idle animation restarts is a whole number of seconds from 4 to 7.
        int randomnum = UnityEngine.Random.Range(4, 8);
        Invoke("SetActionAgain", randomnum);
    }
    private void StopAction2()
    {
        ation[actionNum].SetBool("Daiji2", false);
        int randomnum = UnityEngine.Random.Range(4, 8);
        Invoke("SetActionAgain", randomnum);
    }
    private void SetActionAgain()
    {
        // Restarts the cycle with a new random idle choice for the same hero.
        SetAction(actionNum);
    }
}
