/*
 * Shared base for the hero's active skills: it finds the hero through BattleManager's player list,
 * caches the hero's components, and gives subclasses helpers to play a skill animation, pause and
 * resume the hero's AI, and start or stop each buff. StopAiBehavior must run before
 * RestoreAiBehavior, because it records the monster count and refresh key that RestoreAiBehavior
 * compares to decide on a tip. SkillBuffDeal reads Player.BuffDatas[SkillBuffid], which a subclass
 * sets in Awake, and either applies the buff itself, hands it to soldier.buff, or marks the
 * skill's hits to carry it. Timed buffs run through TimeTaskTool, and their task indexes are kept
 * in the *Taskindex fields so a later cast can extend or cancel them.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill : MonoBehaviour {
    protected RoleAnimation anim;
    protected Animator action;
    protected BattleEntityAOI aoi;
    protected OnTestPosition test;
    protected SoldierAI_Controller controller;
    protected RoleAttck attck;
    protected NavMeshAgent nav;
    protected Harm harm;
    protected GameObject _player;
    protected ArrayList arraylist;
    protected SetXianShi texiao;
    protected Music music;

    //自身规则参数
    public string ID;
    public string name;
    public float SkillTime;
    //伤害数
    public int hureNum;
    //伤害时间
    public float huerTime;
    //攻击力最小值
    public int MinPower;
    //攻击力最大值
    public int Maxower;
    /// <summary>
    /// Monster count taken when the skill starts (MonsterNumber_1) and when it ends
    /// (MonsterNumber_2); RestoreAiBehavior compares the two.
    /// </summary>
    private int MonsterNumber_1;
    private int MonsterNumber_2;
    //技能参数含有的buff
    protected Soldier soldier;
    protected Role_Buff rolebuff;
    /// <summary>
    /// Set by SkillBuffDeal for buff types 3, 4, 5, 9 and 11; while true, each hit passes
    /// SkillBuffid to Harm.Skillround instead of -1.
    /// </summary>
    protected bool ISDebuff = false;
    public Text BuffNameText;
    //技能Buff描述
    private OnTestPosition buffdescript;
    //技能使用限定条件
    protected int SkillUsecount;
    /// <summary>
    /// False while a skill is running; the subclasses refuse a new cast until it is true again.
    /// </summary>
    protected bool _isRestore = true;
    // 除杀
    protected float EnemyKillPer;
    //双倍伤害
    protected float DoubleHurtper;
    //记录buff个时间
    protected int SkillidIndextemp = -1;
    /// <summary>
    /// Index into Player.mojingdatas picked by a subclass's Awake; -1 means none, and Start then
    /// shows the default label.
    /// </summary>
    protected int mojingidtemp = -1;

    //私有成员
    //HarmAddBuffTask
    private int HarmAddTaskindex = -1;
    //AtkAddBuffTask
    private int AtkAddTaskindex = -1;
    //SpeedReduceBuffTask
    private int SpeedReduceTaskindex = -1;
    //SpeedAddBuffTask
    private int SpeedAddTaskindex = -1;
    //HudunBuffTask
    private int HudunTaskindex = -1;
    //harmreduceBuffTask
    private int harmreduceTaskIndex = -1;
    //WudiBuffTask
    private int WudiTaskindex = -1;
    //掉血反弹Buff
    private int HarmBackTaskindex = -1;
    //防御Buff
    private int DefAddTaskindex = -1;
    //持续回血Buff
    private int HpRecoverTaskIndex = -1;
    //PUBLIC成员
    protected int SkillBuffid = -1;

    /// <summary>
    /// Unity runs Start after the subclass's Awake, so mojingidtemp and SkillBuffid are already set
    /// when the label is chosen.
    /// </summary>
    void Start()
    {
        Init();
        MonsterNumber_1 = 0;
        MonsterNumber_2 = 0;
        Player play_instance = Player.GetInstance();
        if (BuffNameText == null)
        {
            return;
        }
        if (mojingidtemp == -1)
        {
            BuffNameText.text = "基础";
        }
        else
        {
            BuffNameText.text = play_instance.mojingdatas[mojingidtemp].name;
        }
    }
    /// <summary>
    /// Every cached component comes from element 0 of BattleManager's player list, so that list
    /// must already hold the hero when a skill starts.
    /// </summary>
    protected void Init()
    {
        music = GameObject.Find("Music").GetComponent<Music>();
        ArrayList plist = BattleManager.GetInstance().getPlayer();
        GameObject hero = plist[0] as GameObject;//获取gameobject对象
        nav = hero.GetComponent<NavMeshAgent>();
        anim = hero.GetComponent<RoleAnimation>();
        aoi = hero.GetComponent<BattleEntityAOI>();
        test = hero.GetComponent<OnTestPosition>();
        controller = hero.GetComponent<SoldierAI_Controller>();
        texiao = hero.GetComponent<SetXianShi>();
        harm = hero.GetComponent<Harm>();
        attck = hero.GetComponent<RoleAttck>();
        action = hero.GetComponent<Animator>();
        _player = hero;
        soldier = hero.GetComponent<Soldier>();
        rolebuff = hero.GetComponent<Role_Buff>();
        // Keeps the AOI radius before any bonus, so a range buff is applied as a multiple of this
        // base each time.
        soldier.atkrangorign = aoi.radius;
        //用来描述Bduff说明的Text
        buffdescript = hero.GetComponent<OnTestPosition>();
    }

    protected void StartSkillAnimation(string AnimationName)
    {
        anim.ForceDo(AnimationName,true);
    }
    protected GameObject GetSkillGameobjectDistance()
    {
        return test.Gettest();
    }
    protected void SetSkillGameobjectDistance(float z_)
    {
        test.SetSkillDistance(z_);
    }
    /// <summary>
    /// Freezes the hero's AI and auto-attack, lets units overlap, turns off the game buttons
    /// through GameButtonCole, and snapshots the monster count for RestoreAiBehavior.
    /// </summary>
    protected void StopAiBehavior()
    {
        MonsterNumber_1 = 0;
        MonsterNumber_2 = 0;
        _isRestore = false;
        controller.StopAI();
        attck.StopAttctThinking();
        SetObjectScopeScope();
        Player.GetInstance().GameButtonCole = false;
        MonsterNumber_1 = BattleManager.GetInstance().getMonsters().Count;
        // The saved refresh key lets RestoreAiBehavior tell a new spawn from an unchanged wave
        // when the counts match.
        Player.GetInstance().MonsterShuaXin = BattleManager.GetInstance().GetShuaXinKey();
    }
    protected void RestoreAiBehavior()
    {
        controller.RunAI();
        _isRestore = true;
        RestoreObjectScopeScope();//扩大有效范围
        Player.GetInstance().GameButtonCole = true;
        MonsterNumber_2 = BattleManager.GetInstance().getMonsters().Count;
        // Tip rules: more monsters than at the start, or the same count after a refresh, shows the
        // starting count; fewer shows the difference only when it is over 1. Example: 6 at start
        // and 2 now shows "4"; 6 and 5 shows nothing.
        if (MonsterNumber_2 > MonsterNumber_1)
        {
            GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(MonsterNumber_1.ToString());
        }
        else if (MonsterNumber_2 == MonsterNumber_1)
        {
            //如果数量相同
            //检查刷新次数是否不同
            if (Player.GetInstance().MonsterShuaXin != BattleManager.GetInstance().GetShuaXinKey())
            {
                GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(MonsterNumber_1.ToString());
            }
        }
        else
        {
            int lishu = MonsterNumber_1 - MonsterNumber_2;
            if (lishu > 1)
            {
                GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(lishu.ToString());
            }
        }
        // Turns every monster's HP UI back on, including those hidden during the skill.
        for (int i = 0; i < BattleManager.GetInstance().getMonsters().Count; i++)
        {
            GameObject tempobject = BattleManager.GetInstance().getMonsters()[i] as GameObject;
            tempobject.GetComponent<MostDead>().SetUIScale(true);
        }
        anim.ForceDo("Idle",true);
    }

    private void RestoreCamera()
    {
        if (GameObject.Find("MainCamera").gameObject== null)
        {
            return;
        }
        GameObject _canmera = GameObject.Find("MainCamera").gameObject;
        _canmera.transform.DOMoveY(10, 0.3f);
    }
    
    protected bool Getrestore()
    {
        return _isRestore;
    }

    protected GameObject GetPlayerObject()
    {
        return _player;
    }

    /// <summary>
    /// 进入技能状态后,将AOI下面的目标下面目标的碰撞的体积转为0
    /// </summary>
    private void SetObjectScopeScope()
    {
        arraylist = aoi.GetAOIList();
        for (int i = 0; i < arraylist.Count; i++)
        {
            GameObject _object = arraylist[i] as GameObject;
            // A destroyed entry is skipped, as RestoreObjectScopeScope does.
            if (_object == null)
            {
                continue;
            }
            NavMeshAgent _nav = _object.GetComponent<NavMeshAgent>();
            // Zero radius and height let the hero and the nearby units pass through each other
            // while the skill plays; RestoreObjectScopeScope sets sizes back.
            _nav.radius = 0.0f;
            _nav.height = 0.0f;
        }
        nav.radius = 0.0f;
        nav.height = 0.0f;
        // Empties the list GetAOIList returned; Printf and the subclasses' AOI loops call Scanning
        // when they find it empty.
        arraylist.RemoveRange(0, arraylist.Count);
    }

    /// <summary>
    /// 技能发动完毕后，将AOI下面的目标范围碰撞的体积扩大
    /// </summary>
    private void RestoreObjectScopeScope()
    {
        arraylist = aoi.GetAOIList();
        for (int i = 0; i < arraylist.Count; i++)
        {
            GameObject _object = arraylist[i] as GameObject;

            if (_object != null)
            {
                NavMeshAgent _nav = _object.GetComponent<NavMeshAgent>();
                _nav.radius = 0.5f;
                _nav.height = 1.0f;
            }
        }
        nav.radius = 0.5f;
        // The hero gets height 2.0, while the other units get 1.0.
        nav.height = 2.0f;
        arraylist.RemoveRange(0, arraylist.Count);
    }
    protected void CloseTx()
    {
        texiao.SetAttck(false);
    }
    protected ArrayList GetMostList()
    {
        return aoi.GetAOIList();
    }
    /// <summary>
    /// Only rescans the AOI when its list is empty; the refreshed list is not returned.
    /// </summary>
    protected void Printf()
    {
        ArrayList arraylist = aoi.GetAOIList();
        if (arraylist.Count == 0)
        {
            aoi.Scanning();
            arraylist = aoi.GetAOIList();
        }
    }

    ///BUFF的开始和停止
    protected void HarmAddBuffStop()
    {
        // The stop methods clear the shared buff description only while it still shows this
        // skill's buff text, so text set by another buff stays; this needs SkillBuffid to be a
        // valid BuffDatas index.
        rolebuff.SetZhengShang(false);
        soldier.HarmAddper = 0.0f;
        //关闭说明
        if (buffdescript.buffString.text.Equals(Player.GetInstance().BuffDatas[SkillBuffid].buff_miaosu))
        {
            buffdescript.SetBuffText(string.Empty);
        }
    }
    protected void HarmAddBuffStart(float per)
    {
        rolebuff.SetZhengShang(true);
        soldier.HarmAddper = per;
    }
    protected void AtkAddBuffStop()
    {
        rolebuff.SetZhengGong(false);
        soldier.AtkAddper = 0.0f;
        if (buffdescript.buffString.text.Equals(Player.GetInstance().BuffDatas[SkillBuffid].buff_miaosu))
        {
            buffdescript.SetBuffText(string.Empty);
        }
    }
    protected void AtkAddBuffStart(float per)
    {
        rolebuff.SetZhengGong(true);
        soldier.AtkAddper = per;
    }
    protected void SpeedReduceBuffStop()
    {
        // Clears only the factor; navmeshagent.speed is recomputed the next time the speed boost
        // starts or stops.
        soldier.SpeedReduceper = 0.0f;
    }
    protected void SpeedReduceBuffStart(float per)
    {
        soldier.SpeedReduceper = per;
    }

    protected void HarmAddper_DuBuffStop()
    {
        soldier.HarmAddper_Du = 0;
    }
    protected void SpeedAddBuffStop()
    {
        soldier.SpeedAddper = 0.0f;
        // After clearing the boost, speed is rebuilt from SpeedOrigin with any slow still applied:
        // origin 4 with reduce 0.25 gives 3.
        soldier.navmeshagent.speed = soldier.SpeedOrigin * (1 + soldier.SpeedAddper - soldier.SpeedReduceper);
        if (buffdescript.buffString.text.Equals(Player.GetInstance().BuffDatas[SkillBuffid].buff_miaosu))
        {
            buffdescript.SetBuffText(string.Empty);
        }
    }
    protected void SpeedAddBuffStart(float per)
    {
        soldier.SpeedAddper = per;
        // Speed is rebuilt from SpeedOrigin each time: origin 4, add 0.5 and reduce 0.25 give 4 ×
        // 1.25 = 5.
        soldier.navmeshagent.speed = soldier.SpeedOrigin * (1 + soldier.SpeedAddper - soldier.SpeedReduceper);
    }
    protected void HuDunBuffStop()
    {
        rolebuff.SetHuDun(false);
        soldier.ISHuDun = false;
    }
    protected void HuDunBuffStart(float value)
    {
        // The value argument is not used; the shield is only switched on.
        rolebuff.SetHuDun(true);
        soldier.ISHuDun = true;
    }

    protected void HarmReduceBuffStop()
    {
        soldier.HarmReduceper = 0;
        if (buffdescript.buffString.text.Equals(Player.GetInstance().BuffDatas[SkillBuffid].buff_miaosu))
        {
            buffdescript.SetBuffText(string.Empty);
        }
    }
    protected void HarmReduceBuffStart(float per)
    {
        soldier.HarmReduceper = per;
    }

    protected void HarmWithFireBuffStop()
    {
        soldier.HarmWithFire = 0;
    }
    protected void WuDiBuffStop()
    {
        rolebuff.SetWuDi(false);
        soldier.ISWudi = false;
    }
    protected void WuDiBuffStart()
    {
        rolebuff.SetWuDi(true);
        soldier.ISWudi = true;
    }

    protected void HarmBackBuffStop()
    {
        soldier.ISHarmBack = 0.0f;
    }
    protected void HarmBackBuffStart(float per)
    {
        soldier.ISHarmBack = per;
    }
    protected void DefAddBuffStop()
    {
        soldier.DefAddper = 0.0f;
    }
    protected void DefAddBuffStart(float per)
    {
        soldier.DefAddper = per;
    }
    protected void HpRecoverBuffStop()
    {
        soldier.HpRecoverPer = 0;
    }
    protected void HpRecoverBuffStart(float per)
    {
        soldier.HpRecoverPer = per;
    }
    protected void HpRecover_SingleBuffStart(float value)
    {
    }
    protected void AtkRangeBuffStop()
    {
        soldier.AtkRangeper = 0;
    }
    protected void AtkRangeBuffStart(float per)
    {
        soldier.AtkRangeper = per;
    }
    protected void GoldAddBuffStop()
    {
        soldier.GoldAddnum = 0;
    }
    protected void GoldAddBuffStart(float num)
    {
        // The cast truncates: 2.9 becomes 2.
        soldier.GoldAddnum = (int)num;
    }
    protected void SkillUseCountAddBuffStop()
    {
        soldier.ISSkillUseCountAdd = false;
    }
    protected void SkillAtkCountAddBuffStop()
    {
        soldier.ISSkillAtkCountAdd = false;
    }
    protected void KillBuffStop()
    {
        soldier.EnemyKillper = 0.0f;
    }    
    protected void KillBuffStart(float per)
    {
        soldier.EnemyKillper = per;
    }
    protected void DoubleHurtBuffStop()
    {
        soldier.DoubleHurtper = 0.0f;
    }
    //技能有BUFF，开始技能时进行BUFF处理
    protected void SkillBuffDeal()
    {
        // -1 means the skill has no mojing buff, so nothing is applied.
        if (SkillBuffid == -1)
        {
            return;
        }
        Player play_instance = Player.GetInstance();
        // Types 1, 2, 7, 10, 12, 13, 14 and 16 go to soldier.buff; 6 and 8 are timed here; 3, 4,
        // 5, 9 and 11 only mark hits; 17 to 20 and 22 set soldier fields; 21 and 24 set this
        // skill's fields; 15, 23 and 25 do nothing.
        switch (play_instance.BuffDatas[SkillBuffid].buff_type)
        {
            case 1://伤害buff                
                soldier.buff.SetZhengShang(SkillBuffid);
                break;
            case 2://攻击力Buff
                soldier.buff.SetZhengGong(SkillBuffid);
                break;
            case 3://攻击力减少Buff
                ISDebuff = true;
                break;
            case 4:
                ISDebuff = true;
                break;
            case 5:
                //物理伤害增加
                ISDebuff = true;
                break;
            case 6://攻速提高
                // With buff_diejia 1 the buff stacks: TimeTaskTimeAdd lengthens the running task
                // by buff_time and, if that succeeds, nothing else happens; if it fails, a new
                // boost and task start below.
                if (play_instance.BuffDatas[SkillBuffid].buff_diejia == 1)
                {
                    if (TimeTaskTool.GetInstance.TimeTaskTimeAdd(SpeedAddTaskindex, play_instance.BuffDatas[SkillBuffid].buff_time))
                    {
                        return;
                    }
                }
                else
                {
                    // When not stacking, the old timer is removed first so it cannot end the new
                    // boost, which then runs a full buff_time.
                    TimeTaskTool.GetInstance.TimeTaskDel(SpeedAddTaskindex, false);
                }
                SpeedAddBuffStart(play_instance.BuffDatas[SkillBuffid].buff_zhi);
                // Keeps the task index so the next cast can extend or delete this timer.
                SpeedAddTaskindex = TimeTaskTool.GetInstance.TimeTaskAdd(play_instance.BuffDatas[SkillBuffid].buff_time, SpeedAddBuffStop,false);
                buffdescript.SetBuff(true);
                buffdescript.SetBuffText(play_instance.BuffDatas[SkillBuffid].buff_miaosu);
                break;
            case 7://护盾
                soldier.buff.SetHuDun(SkillBuffid);
                break;
            case 8://伤害减免
                if (play_instance.BuffDatas[SkillBuffid].buff_diejia == 1)
                {
                    if (TimeTaskTool.GetInstance.TimeTaskTimeAdd(harmreduceTaskIndex, play_instance.BuffDatas[SkillBuffid].buff_time))
                    {
                        return;
                    }
                }
                else
                {
                    // Same stack-or-restart rule as the speed boost, for damage reduction.
                    TimeTaskTool.GetInstance.TimeTaskDel(harmreduceTaskIndex, false);
                }
                HarmReduceBuffStart(play_instance.BuffDatas[SkillBuffid].buff_zhi);
                harmreduceTaskIndex = TimeTaskTool.GetInstance.TimeTaskAdd(play_instance.BuffDatas[SkillBuffid].buff_time, HarmReduceBuffStop, false);
                break;
            case 9:
                //减速被动Buff
                ISDebuff = true;
                break;
            case 10:
                //回血
                soldier.buff.SetHuiXue(SkillBuffid);
                break;
            case 11:
                //真实伤害
                ISDebuff = true;
                break;
            case 12:
                //无敌
                soldier.buff.SetWuDi(SkillBuffid);
                break;
            case 13:
                //伤害反射
                soldier.buff.SetFanShang(SkillBuffid);
                break;
            case 14:
                //防御增加
                soldier.buff.SetZhengFang(SkillBuffid);
                break;
            case 15:
                break;
            case 16:
                //立即回血百分比
                soldier.buff.SetTimeHuiXue(SkillBuffid);
                break;
            case 17:
                //攻击范围
                AtkRangeBuffStart(play_instance.BuffDatas[SkillBuffid].buff_zhi);
                break;
            case 18:
                //金币加成
                soldier.GoldAddnum = (int)play_instance.BuffDatas[SkillBuffid].buff_zhi;
                break;
            case 19:
                //技能发动次数减少
                soldier.ISSkillUseCountAdd = true;
                break;
            case 20:
                //普通攻击次数增加
                soldier.ISSkillAtkCountAdd = true;
                break;
            case 21:
                //必杀
                EnemyKillPer = play_instance.BuffDatas[SkillBuffid].buff_zhi;
                break;
            case 22:
                soldier.ISAtkWithNoDef = true;
                //无视防御伤害
                break;
            case 23:
                break;
            case 24:
                DoubleHurtper = play_instance.BuffDatas[SkillBuffid].buff_zhi;
                break;
            case 25:
                break;
        }
    }
}
