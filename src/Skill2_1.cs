/*
 * Runs a pull-and-damage skill for roleinfo[1].role_skillID_1. StartSkill checks the gates, starts
 * the cooldown, effect and animation, and moves every enemy within 10 units toward test.Gettest1()
 * over 2 s. It then schedules three timed chains: Sethure deals area damage around test.Gettest()
 * every huerTime, Restore hands control back after SkillTime, and DateTime counts the cooldown
 * down in 0.1 s steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Skill2_1 : Skill {
    /// <summary>
    /// Counts Sethure ticks in the current cast and goes back to 0 after the last one.
    /// </summary>
    private int number;//霸王之怒技能
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    private float Timenum;
    /// <summary>
    /// False while the cooldown runs; DateTime sets it back when the countdown ends.
    /// </summary>
    private bool isstarttime = true;
    /// <summary>
    /// Maps a SkillIDBuffIDIndexs value of 1 to 4 onto MoShiID2 to MoShiID5 for this role's first
    /// skill. Other values, or no skilldate match, change nothing.
    /// </summary>
    void Awake()
    {
        Player player = Player.GetInstance();
        if (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_1] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(player.roleinfo[1].role_skillID_1);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_1])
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
    /// <summary>
    /// Returns the first matching skilldate index, or -1 when there is none.
    /// </summary>
    private int GetSkillIDIndex(int skillid)
    {
        Player player = Player.GetInstance();
        for (int i = 0; i < player.skilldate.Length; i++)
        {
            if (player.skilldate[i].ID == skillid)
            {
                return i;
            }
        }
        return -1;
    }
    public void StartSkill()
    {
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        if (!Player.GetInstance().skillRole)
        {
            return;
        }
        music.SetMusic2(2);
        CloseTx();
        SkillBuffDeal();
        // Under ISSkillUseCountAdd only every second cast starts a cooldown, and that cooldown
        // lasts 1.5 × time.
        if (soldier.ISSkillUseCountAdd)
        {
            SkillUsecount++;
            if (SkillUsecount >= 2)
            {
                _mtext.SetActive(true);
                Timenum = time * 1.5f;
                isstarttime = false;
                mtext.text = Timenum.ToString();
                mimage.fillAmount = 1.0f;
                SkillUsecount = 0;
            }
        }
        else
        {
            _mtext.SetActive(true);
            Timenum = time;
            isstarttime = false;
            mtext.text = time.ToString();
            mimage.fillAmount = 1.0f;
        }

        texiao.SetSkill1(true);
        // Casts are refused from here until Restore sets skillRole back.
        Player.GetInstance().skillRole = false;
        StartSkillAnimation(name);
        StopAiBehavior();
        // The first damage tick lands after huerTime, and Sethure schedules the ones after it.
        Invoke("Sethure", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);
        // An empty AOI list triggers one Scanning before the list is read again.
        ArrayList list = aoi.GetAOIList();
        if (list.Count == 0)
        {
            aoi.Scanning();
            list = aoi.GetAOIList();
        }

        GameObject _player = GetPlayerObject();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = list[i] as GameObject;
            if (Vector3.Distance(_player.transform.position, obj.transform.position) < 10)
            {
                // The pull target is read once for each enemy when the cast starts; enemies 10 or
                // more units away are not moved.
                obj.transform.DOMove(test.Gettest1().transform.position, 2.0f);
            }
        }
    }

    /// <summary>
    /// 技能恢复
    /// </summary>
    void Restore()
    {
        // Runs once at SkillTime and does not cancel a Sethure chain that is still pending.
        RestoreAiBehavior();
        texiao.SetSkill1(false);
        Player.GetInstance().skillRole = true;
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        int role = player.player_roleID - 1001;
        int power = (int)(player.Roledata[role].data.role_Atk * player.Roledata[role].data.role_SkillXishu_1 * (1 + soldier.AtkAddper));
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    /// <summary>
    /// Each call deals one hit and chains while number is below hureNum, so a cast deals hureNum
    /// hits, or one if hureNum is 1 or less. For example, hureNum 3 with huerTime 0.5 hits at 0.5,
    /// 1.0 and 1.5 s.
    /// </summary>
    void Sethure()
    {
        number++;
        if (number >= hureNum)
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);
            number = 0;
        }
        else
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);
            Invoke("Sethure", huerTime);
        }
    }

    /// <summary>
    /// Ticks every 0.1 s, lowering Timenum and the fill (Timenum / time) until 0.1 s or less
    /// remains, then hides the label and reopens the skill.
    /// </summary>
    void DateTime()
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
