/*
 * Battle unit that extends BattleEntity with combat stats and timed debuffs. Start caches the
 * NavMeshAgent and its base speed, finds the AI controller and hides the debuff effect objects.
 * DeBuffDeal looks up a row in Player.BuffDatas by ID and, depending on buff_type, slows the
 * agent, starts a once-per-second damage tick through Harm, or sets ISXuanyun or ISBingDong and
 * idles the AI. Each of these branches passes its stored task index to TimeTaskTool.TimeTaskDel
 * before registering a new ending delegate, so a repeated debuff of one type keeps a single
 * pending end.
 */
using UnityEngine;
//士兵类
public class Soldier : BattleEntity
{

    public float AtkTime;
    public int id;//士兵的ID
    public int Armor;//护甲值
    //有影响的
    public int Power;//战斗力
    public float Baoji;//暴击概率
    public float ShanBi;//闪避概率
    public int MaxHuDun;//最大护盾值
    public int HuDun;//护盾值
    [HideInInspector]
    public float HarmAddper;//武将伤害增益
    [HideInInspector]
    public float AtkAddper;//武将攻击增益
    [HideInInspector]
    public float DefAddper;//武将防御增益
        [HideInInspector]
    public float HarmAddper_Du;//毒域伤害增益
    [HideInInspector]
    public float SpeedAddper;//武将速度增益
    [HideInInspector]
    public float SpeedReduceper;//武将速度减益
    /// <summary>
    /// Read in Start before any slow can change the agent; every slow is computed from it and
    /// restores the speed to it, so stacked slows do not compound.
    /// </summary>
    [HideInInspector]
    public float SpeedOrigin;//初始速度
    [HideInInspector]
    public float HarmReduceper;//武将伤害减益
    [HideInInspector]
    public float HpRecoverPer;//生命恢复百分比
    [HideInInspector]
    public bool ISWudi;//是否处于无敌状态
    [HideInInspector]
    public float ISHarmBack;  //受到伤害反弹
    [HideInInspector]
    public float AtkRangeper;//攻击距离影响因子
    [HideInInspector]
    public float atkrangorign;//初始攻击距离
    [HideInInspector]
    public int GoldAddnum;//杀怪掉落金币
    [HideInInspector]
    public bool ISSkillUseCountAdd;//是否技能使用计数
    [HideInInspector]
    public bool ISSkillAtkCountAdd;//是否技能攻击计数
    [HideInInspector]
    public float EnemyKillper; //杀死敌人概率
    [HideInInspector]
    public bool ISAtkWithNoDef; //攻击无视防御
    [HideInInspector]
    public float DoubleHurtper;  //攻击概率出现两倍伤害
    [HideInInspector]
    public bool ISHuDun;  //是否拥有护盾
    [HideInInspector]
    public float HarmWithFire;  //火海技能  燃烧  伤害增益
    [HideInInspector]
    public NavMeshAgent navmeshagent;

    /// <summary>
    /// Filled only for objects tagged Player, by the delegate handed to TimeTaskTool in Start;
    /// until then, and on all other soldiers, it stays null.
    /// </summary>
    [HideInInspector]
    public Buff buff;


    /// <summary>
    /// Set by buff types 11 and 5 respectively and cleared by their ending delegates.
    /// </summary>
    public bool ISBingDong;
    public bool ISXuanyun;

    protected BattleEntity enemy;
    /// <summary>
    /// Effect objects shown while the matching debuff is active; BuffEffectHide and the ending
    /// delegates check them for null before use.
    /// </summary>
    [SerializeField]
    private GameObject Buff_Bing;
    [SerializeField]
    private GameObject Buff_Du;
    [SerializeField]
    private GameObject Buff_Frie;
    [SerializeField]
    private GameObject Buff_Xuanyun;

    public int minPower = 10;//最小战斗力
    public int maxPower = 20;//最大战斗力
    public int attDistance = 1;//攻击范围，近距离为1，远距离为7
    public bool deadType = true;//true为默认的动画死亡，false位直接消息死亡
    public bool ISBoss = false;
    protected SoldierAI_Controller aiControl;
    private Harm harmscript;

    // Use this for initialization
    void Start()
    {
        navmeshagent = GetComponent<NavMeshAgent>();
        SpeedOrigin = navmeshagent.speed;
        TimeTaskTool.GetInstance.TimeTaskAdd(0.2f, delegate ()
        {
            if (gameObject.CompareTag("Player"))
                buff = GameObject.Find("InitBuff").GetComponent<Buff>();
        });
        aiControl = GetComponent<SoldierAI_Controller>();
        // All debuff visuals start hidden, and because the task indices are still -1 here, no task
        // deletion runs.
        BuffEffectHide();
    }

    public void BuffEffectHide()
    {
        if (Buff_Bing != null)
            Buff_Bing.SetActive(false);
        if (Buff_Du != null)
            Buff_Du.SetActive(false);
        if (Buff_Frie != null)
            Buff_Frie.SetActive(false);
        if (Buff_Xuanyun != null)
            Buff_Xuanyun.SetActive(false);
        // Only indices above 0 count as live tasks, so a soldier that was never debuffed skips
        // these deletions.
        if(SpeedReduceTaskindex>0)
        {
            TimeTaskTool.GetInstance.TimeTaskDel(SpeedReduceTaskindex, true);
        }
        if(HarmWithDuTaskindex>0)
        {
            TimeTaskTool.GetInstance.TimeTaskDel(HarmWithDuTaskindex, true);
        }
        if(HarmWithFrieTaskIndex>0)
        {
            TimeTaskTool.GetInstance.TimeTaskDel(HarmWithFrieTaskIndex, true);
        }
    }

    public BattleEntity Enemy
    {
        get
        {
            return enemy;
        }
        set
        {
            enemy = value;
        }
    }

    public void DeBuffDeal(int SkillBuffid)
    {
        // A nonpositive ID means no debuff, and bosses ignore every debuff.
        if (SkillBuffid > 0&&!ISBoss)
        {
            // Harm is fetched before any tick is scheduled because HarmWithDuDeal and
            // HarmWithFireDeal call it directly.
            if (harmscript == null)
            {
                harmscript = GetComponent<Harm>();
            }
            Player directer = Player.GetInstance();
            // buff_zhi holds the effect strength as a fraction and buff_time holds the duration
            // given to TimeTaskAdd; types other than 3, 4, 5, 9 and 11 do nothing.
            switch (directer.BuffDatas[SkillBuffid].buff_type)
            {
                case 3:  //减速技能
                    TimeTaskTool.GetInstance.TimeTaskDel(SpeedReduceTaskindex);
                    SpeedReduceper = directer.BuffDatas[SkillBuffid].buff_zhi;
                    // Example: with a SpeedOrigin of 4 and a buff_zhi of 0.25, the speed becomes 4
                    // - 4*0.25 = 3 until the ending delegate sets it back to 4.
                    navmeshagent.speed = SpeedOrigin-SpeedOrigin*SpeedReduceper;
                    SpeedReduceTaskindex=TimeTaskTool.GetInstance.TimeTaskAdd(directer.BuffDatas[SkillBuffid].buff_time,delegate() {
                        navmeshagent.speed = SpeedOrigin;
                    });
                    break;
                case 4:  //毒域技能
                    TimeTaskTool.GetInstance.TimeTaskDel(HarmWithDuTaskindex);
                    // CancelInvoke before InvokeRepeating keeps a reapplied debuff from running
                    // two ticks per second, and the first tick fires immediately; for example,
                    // 0.02 on a MaxLife of 500 deals 10 per tick.
                    CancelInvoke("HarmWithDuDeal");
                    HarmAddper_Du = directer.BuffDatas[SkillBuffid].buff_zhi;
                    InvokeRepeating("HarmWithDuDeal", 0, 1);
                    HarmWithDuTaskindex = TimeTaskTool.GetInstance.TimeTaskAdd(directer.BuffDatas[SkillBuffid].buff_time, delegate()
                    {
                        if (Buff_Du != null)
                            Buff_Du.SetActive(false);
                        CancelInvoke("HarmWithDuDeal");
                    });
                    Buff_Du.SetActive(true);
                    break;
                case 5://眩晕
                    TimeTaskTool.GetInstance.TimeTaskDel(ISXuanYunTaskIndex);
                    ISXuanYunTaskIndex= TimeTaskTool.GetInstance.TimeTaskAdd(directer.BuffDatas[SkillBuffid].buff_time, delegate ()
                    {
                        if (Buff_Xuanyun != null)
                            Buff_Xuanyun.SetActive(false);
                        ISXuanyun = false;
                    });
                    Buff_Xuanyun.SetActive(true);
                    ISXuanyun = true;
                    // The AI is stopped and set to IDLE when the flag goes up, but the ending
                    // delegate only clears the flag and the effect object.
                    aiControl.StopAI();
                    aiControl.ChangeAI(SoldierAI_Controller.TRYAI.IDLE);
                    break;
                case 9://火海
                    TimeTaskTool.GetInstance.TimeTaskDel(HarmWithFrieTaskIndex);
                    CancelInvoke("HarmWithFireDeal");
                    HarmWithFire = directer.BuffDatas[SkillBuffid].buff_zhi;
                    // This uses the same pattern as the type 4 case but with its own rate field
                    // and method name, so both ticks can run at once.
                    InvokeRepeating("HarmWithFireDeal", 0, 1);
                    HarmWithFrieTaskIndex = TimeTaskTool.GetInstance.TimeTaskAdd(directer.BuffDatas[SkillBuffid].buff_time, delegate ()
                    {
                        if (Buff_Frie != null)
                            Buff_Frie.SetActive(false);
                        CancelInvoke("HarmWithFireDeal");
                    });
                    Buff_Frie.SetActive(true);
                    break;
                case 11:
                    TimeTaskTool.GetInstance.TimeTaskDel(ISBingDongTaskIndex);
                    ISBingDongTaskIndex = TimeTaskTool.GetInstance.TimeTaskAdd(directer.BuffDatas[SkillBuffid].buff_time, delegate ()
                    {
                        if (Buff_Bing != null)
                            Buff_Bing.SetActive(false);
                        ISBingDong = false;
                    });
                    Buff_Bing.SetActive(true);
                    ISBingDong = true; 
                    // Type 11 mirrors type 5, only with ISBingDong and Buff_Bing.
                    aiControl.StopAI();
                    aiControl.ChangeAI(SoldierAI_Controller.TRYAI.IDLE);
                    break;
            }
        }

    }

    private void HarmWithDuDeal()
    {
        // The int cast truncates toward zero, so a rate below 1/MaxLife deals 0; for example,
        // 0.001 * 500 = 0.5 gives 0.
        harmscript.BeHarm((int)(HarmAddper_Du * MaxLife));
    }

    private void HarmWithFireDeal()
    {
        harmscript.BeHarm((int)(HarmWithFire * MaxLife));
    }

    /// <summary>
    /// A value of -1 means no task has been registered yet.
    /// </summary>
    private int SpeedReduceTaskindex = -1;
    private int HarmWithDuTaskindex = -1;
    private int HarmWithFrieTaskIndex = -1;
    public int ISBingDongTaskIndex = -1;
    public int ISXuanYunTaskIndex = -1;
}
