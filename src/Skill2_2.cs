/*
 * Runs a leap-and-smash skill for roleinfo[1].role_skillID_2. StartSkill checks the gates, starts
 * the cooldown, raises _object to y 13, and 0.2 s later dashes the player to test.Gettest() over
 * 0.5 s, lowering _object back to y 10 when the dash ends. At huerTime, area damage ticks begin
 * around test.Gettest() and enemies within 5 units are pushed to their own points. Restore hands
 * control back at SkillTime + 0.2 s, or earlier from the last damage tick, and DateTime drives the
 * cooldown display.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill2_2 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    private float Timenum;
    /// <summary>
    /// Counts damage ticks in the current cast and is reset to 0 after the last one.
    /// </summary>
    private int number;
    public ShakeCamera shake;

    /// <summary>
    /// Raised to y 13 when the cast starts and lowered to y 10 once the dash finishes.
    /// </summary>
    public GameObject _object;

    private bool isstarttime = true;
    void Awake()
    {
        Player player = Player.GetInstance();
        if (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_2] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(player.roleinfo[1].role_skillID_2);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_2])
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
        music.SetMusic2(3);
        // Stays false for the whole cast; Restore sets it back to true.
        _isRestore = false;
        SkillBuffDeal();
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

        CloseTx();
        Player.GetInstance().skillRole = false;
        texiao.SetSkill2(true);
        StartSkillAnimation(name);
        StopAiBehavior();
        Invoke("Sethure", huerTime);
        // The knockback fires together with the first damage tick.
        Invoke("SetGuaiHouTui", huerTime);
        // Restore is scheduled for SkillTime + 0.2 s, but Sethure's last tick may already have run
        // it.
        Invoke("Restore", SkillTime + 0.2f);
        Invoke("DateTime", 0.1f);
        // The dash starts once the 0.2 s rise of _object has finished.
        Invoke("SetMove", 0.2f);
        _object.transform.DOMoveY(13, 0.2f);

    }

    /// <summary>
    /// The dash target is read when SetMove runs, not when the cast starts.
    /// </summary>
    void SetMove()
    {
        MovePlayer(test.Gettest().transform.position);
    }

    /// <summary>
    /// 角色移动
    /// </summary>
    /// <param name="position"></param>
    void MovePlayer(Vector3 position)
    {
        GameObject _player = GetPlayerObject();
        // onComplete lowers _object when the 0.5 s move ends.
        _player.transform.DOMove(position, 0.5f).SetEase(Ease.Unset).onComplete = () =>
       {
           Debug.Log("移动完毕事件");
           _object.transform.DOMoveY(10, 0.3f);
       };
    }

    void DouDong()
    {
        shake.shake();
    }

    /// <summary>
    /// 怪物后退
    /// </summary>
    void SetGuaiHouTui()
    {
        // The player comes from BattleManager.getPlayer()[0], and the 5-unit radius is measured
        // from where it stands at huerTime.
        ArrayList players = BattleManager.GetInstance().getPlayer();
        GameObject player = players[0] as GameObject;
        BattleEntityAOI _aoi = player.GetComponent<BattleEntityAOI>();
        ArrayList list = _aoi.GetAOIList();
        if (list.Count == 0)
        {
            _aoi.Scanning();
            list = _aoi.GetAOIList();
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = list[i] as GameObject;
            if (obj == null)
            {
                continue;
            }
            if (Vector3.Distance(player.transform.position, obj.transform.position) < 5)
            {
                OnTestPosition _po = obj.GetComponent<OnTestPosition>();
                // Each enemy moves to the point from its own OnTestPosition, over 0.2 s.
                obj.transform.DOMove(_po.Gettest().transform.position, 0.2f).SetEase(Ease.OutSine);
            }
        }
    }

    /// <summary>
    /// 技能恢复
    /// </summary>
    void Restore()
    {
        texiao.SetSkill2(false);
        RestoreAiBehavior();
        Player.GetInstance().skillRole = true;
        _isRestore = true;
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        int role = player.player_roleID - 1001;
        int power = (int)(player.Roledata[role].data.role_Atk * player.Roledata[role].data.role_SkillXishu_2 * (1 + soldier.AtkAddper));
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    /// <summary>
    /// Works like the other damage chains, dealing hureNum hits in total. On the last tick it ends
    /// the skill early unless animator layer 0 is in the "Run" state. The scheduled Restore still
    /// runs later and sets the same flags again.
    /// </summary>
    void Sethure()
    {
        number++;
        if (number >= hureNum)
        {
            if (!action.GetCurrentAnimatorStateInfo(0).IsName("Run"))
            {
                Restore();
            }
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
    /// Ticks every 0.1 s until 0.1 s or less remains, then resets the display and sets isstarttime
    /// so the skill can be cast again.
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
