/*
 * Fills the in-battle HUD from the Player singleton: level, experience bar, gold, gems, level
 * number and the skill panel for the current role. Other scripts reach it through Instance, which
 * looks up the InitDate object once and caches its component. Start resets GameBuffUseNumber, sets
 * GameButtonCole, toggles the complaint button from SystemCaller, and schedules a gift popup
 * fifteen seconds later. UpUIGold and the other Up methods can be called again whenever the values
 * change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;
public class InfoGameDate : MonoBehaviour
{
    public Text player_lv;
    public Text player_gold;
    public Text player_zuan;
    public Image player_exp;
    public Text GuankaNumber;
    public Text player_expText;

    private Player player;

    public GameObject[] skillobject;

    public Image gold_sprite = null;

    private InfoGameDate() { }

    #region 实例化
    private static object mLock = new object();
    private static InfoGameDate mInstance = null;

    public static InfoGameDate Instance
    {
        get
        {
            // The lock only guards the cached reference; the first access must happen while an
            // InitDate object carrying this component exists, otherwise the lookup fails.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = GameObject.Find("InitDate").GetComponent<InfoGameDate>();
                }
                return mInstance;
            }
        }
    }
    #endregion


    private GameObject mBtnComplaintOBj = null;
    private void Awake()
    {
        if (mBtnComplaintOBj == null)
        {
            // Resolved in Awake so that Start can toggle it; the Gameui/TousuButton path must
            // exist in the scene.
            mBtnComplaintOBj = GameObject.Find("Gameui/TousuButton").gameObject;
        }
    }
    void Start()
    {
        //逻辑控制是否开通投诉按钮
        if (SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl() == 1)
        {
            mBtnComplaintOBj.SetActive(true);
        }
        else
        {
            mBtnComplaintOBj.SetActive(false);
        }
             player = Player.GetInstance();
             player.GameBuffUseNumber = 0;
             GuankaNumber.text = player.GuankaID.ToString();

             player.GameButtonCole = true;
        
             UpUIGold();
             UpUIZuan();
             UpUIJingYan();
        
             // Maps role ids 1001 to 1005 onto skillobject indexes 0 to 4: with player_roleID 1003
             // only skillobject[2] is shown, and an id outside that range hides all five.
             int roleid = player.player_roleID - 1001;
             for (int i = 0 ; i < 5 ; i++)
             {
                 if (i == roleid)
                 {
                     skillobject[i].SetActive(true);
                 }
                 else
                 {
                     skillobject[i].SetActive(false);
                 }
             }

        StartCoroutine(ShowGift());
    }
    public void UpUIGold()
    {
        float gold = 0;
        // Above 10000 the value is shown in units of 10000 with two decimals, so 25000 becomes
        // 2.50万; exactly 10000 is still shown in full.
        if (player.gold > 10000)
        {
            gold = (float)(player.gold) / 10000.0f;
            player_gold.text = gold.ToString("F")+"万";
        }
        else
        {
            gold = player.gold;
            player_gold.text = gold.ToString();
        }
       
        Tweener _tweenScale;
        _tweenScale = gold_sprite.rectTransform.DOScale(new Vector3(1.4f, 1.4f, 1.4f), 0.3f);
        _tweenScale.SetEase(Ease.Linear);
        // SetUpdate(true) lets the grow pulse play even while Time.timeScale is 0; the shrink back
        // to scale 1 in the callback is started without that setting.
        _tweenScale.SetUpdate(true);

        _tweenScale.onComplete = delegate()
        {
            gold_sprite.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        };
    }

    public void UpUIZuan()
    {
        player_zuan.text = player.zuan.ToString();
    }

    public void UpUIJingYan()
    {
        player_lv.text = player.player_lv.ToString();
        int exp_max = player.ReturnExp(player.player_lv);
        // The bar fill and the percentage both use experience divided by ReturnExp for the current
        // level: 30 of 120 gives a fill of 0.25 and the text 25.0%.
        player_exp.fillAmount = (float)player.player_exp / (float)exp_max;
        player_expText.text = ((float)player.player_exp / (float)(player.ReturnExp(player.player_lv)) * 100.0f).ToString("F1") + "%";
    }

    IEnumerator ShowGift()
    {
        Debug.Log("Gift Show");
        // WaitForSeconds counts scaled time, so the wait stretches while the game is paused.
        yield return new WaitForSeconds(15.0f);
        List<int> mList = new List<int>();
        mList.Add(7);
        UIManager.Instance.GiftClickList(mList, null, 1);
    }
}
