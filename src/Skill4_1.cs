/*
 * Drives the first skill of the role at roleinfo[3]. A cast must pass the cooldown lock,
 * Getrestore and the shared skillRole flag. It then sets the cooldown display, turns the effect
 * on, plays the animation, pulls monsters within 10 units toward a point and schedules damage.
 * Awake fixes the buff ID beforehand; Sethure, Restore and DateTime then run from Invoke timers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Skill4_1 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    int number=0;
    float Timenum=0;
    // Use this for initialization

    //技能的MOBUffID
    void Awake()
    {
        Player player = Player.GetInstance();
        // The fourth role's first skill ID indexes SkillIDBuffIDIndexs; a value of 0 or less
        // leaves no buff chosen.
        if (player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_1] > 0)
        {
            SkillidIndextemp = this.GetSkillIDIndex(player.roleinfo[3].role_skillID_1);
            if (SkillidIndextemp == -1)
            {
                return;
            }

            // Case 4, for example, reads the buffid of mojingdatas[MoShiID5] and stores MoShiID5
            // in mojingidtemp.
            switch (player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_1])
            {
                case 1:
                    SkillBuffid = player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID2].buffid;

                    mojingidtemp = player.skilldate[SkillidIndextemp].MoShiID2;

                    break;
                case 2:
                    SkillBuffid = player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID3].buffid;

                    mojingidtemp = player.skilldate[SkillidIndextemp].MoShiID3;

                    break;
                case 3:
                    SkillBuffid = player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID4].buffid;

                    mojingidtemp = player.skilldate[SkillidIndextemp].MoShiID4;

                    break;
                case 4:
                    SkillBuffid = player.mojingdatas[player.skilldate[SkillidIndextemp].MoShiID5].buffid;

                    mojingidtemp = player.skilldate[SkillidIndextemp].MoShiID5;

                    break;
            }
        }
    }

    //获取技能的内存index
    int GetSkillIDIndex(int skillid)
    {
        Player player = Player.GetInstance();
        // Returns the first skilldate index whose ID matches, or -1.
        for (int i = 0; i < player.skilldate.Length; i++)
        {
            if (player.skilldate[i].ID == skillid)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// False from the start of a countdown until DateTime ends it; StartSkill checks it first.
    /// </summary>
    bool isstarttime = true;

    public void StartSkill()
    {
        //计时器
        if (!isstarttime)
        {
            return;
        }
        //技能进入CD中
        if (!Getrestore())
        {
            return;
        }
        //人物大技能开启状态
        if (!Player.GetInstance().skillRole)
        {
            return;
        }
        //播放音效
        music.SetMusic4(2);
        //减少中毒时间
        CloseTx();

        //智能方程技能处理
        SkillBuffDeal();

        /*
        * 连续使用两次技能进入CD
       */
        if (soldier.ISSkillUseCountAdd)
        {

            // Paired use: a cast that leaves the counter at 1 sets no cooldown and skips the
            // label.
            SkillUsecount++;
            if (SkillUsecount >= 2)
            {
                _mtext.SetActive(true);

                // For example, time 8 gives 12 seconds on the doubled cooldown.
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

        texiao.SetSkill1(true);

        // Set back to true only by Restore, after SkillTime.
        Player.GetInstance().skillRole = false;

        StartSkillAnimation(this.name);

        StopAiBehavior();

        this.Invoke("Sethure", huerTime);

        this.Invoke("Restore", SkillTime);

        this.Invoke("DateTime", 0.1f);


        //把可攻击范围内的怪全部都吸引过来
        System.Collections.ArrayList monsterList = aoi.GetAOIList();

        // An empty area list triggers one rescan before the pull.
        if (monsterList.Count == 0)
        {
            aoi.Scanning();
            monsterList = aoi.GetAOIList();
        }


        GameObject player = this.GetPlayerObject();


        for (int i = 0; i < monsterList.Count; i++)
        {
            GameObject gameObj = monsterList[i] as GameObject;
            if (Vector3.Distance(player.transform.position, gameObj.transform.position) < 10f)
            {

                // Every monster in range heads for the same point, test.Gettest1(), over 2 s.
                gameObj.transform.DOMove(test.Gettest1().transform.position, 2f);
               
            }
        }

    }


    void Restore()
    {

        RestoreAiBehavior();
        //结束技能引导
        texiao.SetSkill1(false);
        Player.GetInstance().skillRole = true;
    }

    //计算技能输出
    void SetPower()
    {
        Player player = Player.GetInstance();
        int roleIndex = player.player_roleID - 1001;
        // atk is truncated to an int; attack 40, factor 2.5 and AtkAddper 0.1 give 110.
        int atk = (int)(player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_1 * (1 + soldier.AtkAddper));
        // With atk 100 this gives MinPower 90 and Maxower 110.
        MinPower = (int)(atk * 0.9f);
        Maxower = (int)(atk * 1.1f);

    }
    void Sethure()
    {
        number++;
        // With hureNum 2, the first call hits and reschedules and the second hits and stops.
        if (number >= hureNum)
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);

            number = 0;

            return;
        }
        SetPower();
        harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);

        this.Invoke("Sethure", huerTime);


    }

    void DateTime()
    {
        if (Timenum > 0.1f)
        {

            mtext.text = Timenum.ToString("F1");

            Timenum -= 0.1f;

            // Each tick also redraws the fill from the new Timenum; it reaches 0 in the else
            // branch.
            mimage.fillAmount = Timenum / time;

            this.Invoke("DateTime", 0.1f);
        }
        else
        {
            mtext.text = "0.0";

            isstarttime = true;

            Timenum = 0;

            mimage.fillAmount = 0;

            _mtext.SetActive(false);
            return;
        }
    }
}
