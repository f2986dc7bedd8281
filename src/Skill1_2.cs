/*
 * Runs the skill tied to role_skillID_1. Awake picks the mojing buff the same way Skill1_1 does;
 * StartSkill checks the tutorial and cooldown gates, pauses AI, and queues the hits, the end of
 * the skill and the cooldown display with Invoke. It then applies the buff, widens the AOI radius
 * by any range bonus and tweens each monster within 10 units toward the hero's second
 * OnTestPosition point over 2 s. Restore brings the AI back and sets Player.skillRole again.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;


public class Skill1_2 : Skill {
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    private float Timenum =0;
    private int number = 0;
    private bool isstarttime = true;
    private void Awake()
    {
        Player play_instance = Player.GetInstance();
        // Same lookup as Skill1_1.Awake, keyed by role_skillID_1 instead.
        if (play_instance.SkillIDBuffIDIndexs[play_instance.roleinfo[0].role_skillID_1] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(play_instance.roleinfo[0].role_skillID_1);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (play_instance.SkillIDBuffIDIndexs[play_instance.roleinfo[0].role_skillID_1])
            {
                case 1:
                    SkillBuffid = play_instance.mojingdatas[play_instance.skilldate[SkillidIndextemp].MoShiID2].buffid;
                    mojingidtemp = play_instance.skilldate[SkillidIndextemp].MoShiID2;
                    break;
                case 2:
                    SkillBuffid = play_instance.mojingdatas[play_instance.skilldate[SkillidIndextemp].MoShiID3].buffid;
                    mojingidtemp = play_instance.skilldate[SkillidIndextemp].MoShiID3;
                    break;
                case 3:
                    SkillBuffid = play_instance.mojingdatas[play_instance.skilldate[SkillidIndextemp].MoShiID4].buffid;
                    mojingidtemp = play_instance.skilldate[SkillidIndextemp].MoShiID4;
                    break;
                case 4:
                    SkillBuffid = play_instance.mojingdatas[play_instance.skilldate[SkillidIndextemp].MoShiID5].buffid;
                    mojingidtemp = play_instance.skilldate[SkillidIndextemp].MoShiID5;
                    break;
            }
        }
    }
    private int GetSkillIDIndex(int skillid)
    {
        Player play_instance = Player.GetInstance();
        for (int i = 0; i < play_instance.skilldate.Length; i++)
        {
            if (play_instance.skilldate[i].ID == skillid)
            {
                return i;
            }
        }
        return -1;
    }
    public void StartSkill()
    {
        // In tutorial mode the skill fires only at tutorial step 2 or with key 99, and each use
        // that starts spends gameskillKey.
        if (Player.GetInstance().Xinshou == false)
        {
            if (Player.GetInstance().gameskillKey == false)
            {
                return;
            }
            // Only tutorial step 2 or key 99 gets through; for key 99 the current gameskillKey is
            // printed.
            if (Player.GetInstance().Xinshou_key != 2)
            {
                if (Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
                print(Player.GetInstance().gameskillKey);
            }
        }
        if (isstarttime == false)
        {
            return;
        }
        if (Getrestore() == false)
        {
            return;
        }
        if (Player.GetInstance().skillRole == false)
        {
            //当前技能正在CD中
            return;
        }
        CloseTx();//取消人物身上不用的特效
        texiao.SetSkill2(true);
        Player.GetInstance().skillRole = false;
        //技能CD判定开始
        StartSkillAnimation(name);
        StopAiBehavior();//吧玩家所有行为改变
        Invoke("Sethure", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);
        music.SetMusic1(2);
        // The buff is applied after the hits are queued but before the range step, so a type 17
        // buff from this cast already widens the radius below.
        SkillBuffDeal();//技能有BUFF的情况进行处理
        //技能次数控制
        if (soldier.ISSkillUseCountAdd == true)
        {
            // Same countdown rule as Skill1_1: with ISSkillUseCountAdd, every second use, 1.5
            // times as long.
            SkillUsecount++;
            if (SkillUsecount >= 2)
            {
                _mtext.SetActive(true);
                Timenum = time * 1.5f;
                isstarttime = false;
                mtext.text = Timenum.ToString();
                mimage.fillAmount = 1;
                SkillUsecount = 0;
            }
        }
        else
        {
            _mtext.SetActive(true);
            Timenum = time;
            isstarttime = false;
            mtext.text = time.ToString();
            mimage.fillAmount = 1;
        }
        //扩大AOI范围
        aoi.radius = soldier.atkrangorign * (1.0f + soldier.AtkRangeper);
        // Rescans with the radius set just above, built from the stored base: range 0.5 on a base
        // of 4 gives 6, so repeated casts do not compound.
        aoi.Scanning();
        //用了以后将这个标记改为不允许
        soldier.AtkRangeper = 0;
        //进行移动怪物
        ArrayList getao = aoi.GetAOIList();
        if (getao.Count == 0)
        {
            aoi.Scanning();
            getao = aoi.GetAOIList();
        }
        GameObject _temp = GetPlayerObject();
        for (int i = 0; i < getao.Count; i++)
        {
            GameObject temp = getao[i] as GameObject;
            
            // Each monster within 10 units is tweened over 2 s to the point from test.Gettest1().
            if (Vector3.Distance(_temp.transform.position, temp.transform.position) < 10.0f)
            {
                //移动时间
                temp.transform.DOMove(test.Gettest1().transform.position, 2);
            }
        }
        // In tutorial mode the key is spent only here, after every check passed, and panel 0 is
        // hidden through SetXianshi2, which also resumes time.
        if (Player.GetInstance().Xinshou == false)
        {
            Player.GetInstance().gameskillKey = false;
            Player.GetInstance().skill1 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(0);
        }
    }
    /// <summary>
    /// _isRestore is set true again inside RestoreAiBehavior.
    /// </summary>
    private void Restore()
    {
        RestoreAiBehavior();
        texiao.SetSkill2(false);
        Player.GetInstance().skillRole = true;
    }
    private void SetPower()
    {
        Player play_instance = Player.GetInstance();
        // Same formula as Skill1_1 but with role_SkillXishu_1: Atk 200, factor 1.5 and AtkAddper
        // 0.2 give power 360.
        int index = play_instance.player_roleID - 1001;
        int power = (int)(play_instance.Roledata[index].data.role_Atk * play_instance.Roledata[index].data.role_SkillXishu_1*(1 + soldier.AtkAddper));
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }
    //发动技能设置伤害
    private void Sethure()
    {
        // Same hureNum hit loop as Skill1_1; soldier.GoldAddnum is set to 0 after every hit except
        // the last.
        number++;
        if (number >= hureNum)
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer,
                ISDebuff ? SkillBuffid : -1);
            number = 0;
        }
        else
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer,
                ISDebuff ? SkillBuffid : -1);
            Invoke("Sethure", huerTime);
            soldier.GoldAddnum = 0;
        }
    }
    /// <summary>
    /// Same 0.1 s countdown as Skill1_1; reaching 0.1 or less lets StartSkill run again.
    /// </summary>
    private void DateTime()
    {
        if (Timenum > 0.1f)
        {
            mtext.text = Timenum.ToString("F1");
            Timenum -= 0.1f;
            mimage.fillAmount = Timenum / time;
            Invoke("DateTime", 0.1f);
        }
        else
        {
            mtext.text = "0.0";
            isstarttime = true;
            Timenum = 0;
            mimage.fillAmount = 0;
            _mtext.SetActive(false);
        }
    }
}
