using UnityEngine;
using AchievementNamespace;

/// <summary>
/// On the "InitBuff" object: the hero's buffs and the battle item slots that InitBuff fills. A buff
/// takes its value and time from Player.BuffDatas, sets the Player.buff_* field that Harm reads,
/// shows through the hero's Role_Buff and ends after its time; a stacking buff (buff_diejia 1) that
/// is still running gets its time added instead.
/// </summary>
public class Buff : MonoBehaviour
{
    private int ZhengShangTask = -1;
    private int ZhengGongTask = -1;
    private int HuDunTask = -1;
    private int WuDiTask = -1;
    private int FanShangTask = -1;
    private int ZhengFangTask = -1;
    private int TimeHuiXueTask = -1;

    // Buffs of a battle left before they ended must not carry into this one.
    void Start()
    {
        Player p = Player.GetInstance();
        p.buff_ZhengShang = 0;
        p.buff_ZhengGong = 0;
        p.buff_WuDi = false;
        p.buff_ZhengFang = 0;
        p.buff_TimeHp = 0;
        p.buff_TimeHpBool = false;
        p.buff_hp = 0;
        p.buff_HuDun = 0;
        p.buff_HuDunBool = false;
        p.buff_fanshang = 0;
    }

    private GameObject Role()
    {
        return BattleManager.GetInstance().getPlayer()[0] as GameObject;
    }

    /// <summary>
    /// Starts the buff, or adds its time to the running task when it stacks; returns the task.
    /// </summary>
    private int SetBuff(int id, int task, TimeTaskTool.voiddel start, TimeTaskTool.voiddel stop)
    {
        BuffTxT buff = Player.GetInstance().BuffDatas[id];
        if (buff.buff_diejia == 1 && TimeTaskTool.GetInstance.TimeTaskTimeAdd(task, buff.buff_time))
        {
            return task;
        }
        if (TimeTaskTool.GetInstance.TaskExistJuge(task))
        {
            TimeTaskTool.GetInstance.TimeTaskDel(task);
        }
        start();
        return TimeTaskTool.GetInstance.TimeTaskAdd(buff.buff_time, stop);
    }

    public void SetZhengShang(int id)
    {
        Player p = Player.GetInstance();
        ZhengShangTask = SetBuff(id, ZhengShangTask, delegate ()
        {
            p.buff_ZhengShang = p.BuffDatas[id].buff_zhi;
            Role().GetComponent<Role_Buff>().SetZhengShang(true);
        }, delegate ()
        {
            p.buff_ZhengShang = 0;
            Role().GetComponent<Role_Buff>().SetZhengShang(false);
        });
    }

    public void SetZhengGong(int id)
    {
        Player p = Player.GetInstance();
        ZhengGongTask = SetBuff(id, ZhengGongTask, delegate ()
        {
            p.buff_ZhengGong = p.BuffDatas[id].buff_zhi;
            Role().GetComponent<Role_Buff>().SetZhengGong(true);
        }, delegate ()
        {
            p.buff_ZhengGong = 0;
            Role().GetComponent<Role_Buff>().SetZhengGong(false);
        });
    }

    /// <summary>
    /// The shield's value is the buff's value; while it is up Harm.HarmPlayer takes hits from it.
    /// </summary>
    public void SetHuDun(int id)
    {
        Player p = Player.GetInstance();
        HuDunTask = SetBuff(id, HuDunTask, delegate ()
        {
            Soldier s = Role().GetComponent<Soldier>();
            p.buff_HuDun = p.BuffDatas[id].buff_zhi;
            p.buff_HuDunBool = true;
            s.MaxHuDun = (int)p.buff_HuDun;
            s.HuDun = s.MaxHuDun;
            Role().GetComponent<Role_Buff>().SetHuDun(true);
            Role().GetComponent<HpSoldier>().SetHuDunScale();
        }, delegate ()
        {
            p.buff_HuDun = 0;
            p.buff_HuDunBool = false;
            Role().GetComponent<Soldier>().HuDun = 0;
            Role().GetComponent<Role_Buff>().SetHuDun(false);
            Role().GetComponent<HpSoldier>().SetHuDunScale();
        });
    }

    /// <summary>
    /// Heals at once by the buff's share of the hero's maximum life.
    /// </summary>
    public void SetHuiXue(int id)
    {
        Player p = Player.GetInstance();
        p.buff_hp = p.BuffDatas[id].buff_zhi;
        HuiXue(p.buff_hp);
    }

    public void SetWuDi(int id)
    {
        Player p = Player.GetInstance();
        WuDiTask = SetBuff(id, WuDiTask, delegate ()
        {
            p.buff_WuDi = true;
            Role().GetComponent<Role_Buff>().SetWuDi(true);
        }, delegate ()
        {
            p.buff_WuDi = false;
            Role().GetComponent<Role_Buff>().SetWuDi(false);
        });
    }

    public void SetFanShang(int id)
    {
        Player p = Player.GetInstance();
        FanShangTask = SetBuff(id, FanShangTask, delegate ()
        {
            p.buff_fanshang = p.BuffDatas[id].buff_zhi;
        }, delegate ()
        {
            p.buff_fanshang = 0;
        });
    }

    public void SetZhengFang(int id)
    {
        Player p = Player.GetInstance();
        ZhengFangTask = SetBuff(id, ZhengFangTask, delegate ()
        {
            p.buff_ZhengFang = p.BuffDatas[id].buff_zhi;
        }, delegate ()
        {
            p.buff_ZhengFang = 0;
        });
    }

    /// <summary>
    /// Heals the buff's share of the hero's maximum life every second for the buff's time.
    /// </summary>
    public void SetTimeHuiXue(int id)
    {
        Player p = Player.GetInstance();
        TimeHuiXueTask = SetBuff(id, TimeHuiXueTask, delegate ()
        {
            p.buff_TimeHp = p.BuffDatas[id].buff_zhi;
            p.buff_TimeHpBool = true;
            InvokeRepeating("TimeHuiXue", 1, 1);
        }, delegate ()
        {
            p.buff_TimeHp = 0;
            p.buff_TimeHpBool = false;
            CancelInvoke("TimeHuiXue");
        });
    }

    private void TimeHuiXue()
    {
        HuiXue(Player.GetInstance().buff_TimeHp);
    }

    private void HuiXue(float per)
    {
        Soldier s = Role().GetComponent<Soldier>();
        s.life = Mathf.Min(s.MaxLife, s.life + (int)(s.MaxLife * per));
        Role().GetComponent<HpSoldier>().SetHpScale();
    }

    /// <summary>
    /// A battle item slot's button (0 to 2): while items are usable (Player.buffButton) and the slot
    /// holds any, one is taken from the bag, its buff applied by the buff's type, and the use counted
    /// toward the single-battle item achievement.
    /// </summary>
    public void OnBuffButton(int index)
    {
        Player p = Player.GetInstance();
        if (!p.buffButton || p.buffNumber[index] <= 0)
        {
            return;
        }
        p.UseItem(p.GameItem[index]);
        p.buffNumber[index]--;
        GetComponent<InitBuff>().itemnum[index].text = p.buffNumber[index].ToString();

        int id = p.buffID[index];
        switch (p.BuffDatas[id].buff_type)
        {
            case 1: SetZhengShang(id); break;
            case 2: SetZhengGong(id); break;
            case 7: SetHuDun(id); break;
            case 10: SetHuiXue(id); break;
            case 12: SetWuDi(id); break;
            case 13: SetFanShang(id); break;
            case 14: SetZhengFang(id); break;
            case 16: SetTimeHuiXue(id); break;
        }

        p.GameBuffUseNumber++;
        AchievementStatic.instance.Set(AchievementType.SingleBattleItemUseNum, p.GameBuffUseNumber);
    }
}
