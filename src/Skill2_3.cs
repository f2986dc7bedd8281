/*
 * Runs a cinematic area skill for roleinfo[1].role_skillID_3. StartSkill checks the gates, starts
 * the cooldown, switches to the skill camera, hides the UI and _object, and sets SetUIScale(false)
 * on enemies within 5 units. Camear switches these back at 0.8 s. At huerTime the damage ticks
 * start, and SetGuaiHouTui pushes nearby enemies back and turns their scale on again. CloseTX and
 * Restore both run at SkillTime, and DateTime handles the cooldown display.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill2_3 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    /// <summary>
    /// Counts damage ticks in the current cast and is reset to 0 after the last one.
    /// </summary>
    private int number;
    private float Timenum;
    public ShakeCamera shake;

    public GameObject _object;

    /// <summary>
    /// False during the cooldown; DateTime sets it back to true.
    /// </summary>
    private bool isstarttime = true;
    void Awake()
    {
        Player player = Player.GetInstance();
        if (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_3] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(player.roleinfo[1].role_skillID_3);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (player.SkillIDBuffIDIndexs[player.roleinfo[1].role_skillID_3])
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
        music.SetMusic2(4);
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
        // Turning on texiao.SetSkill3 is handed to TimeTaskTool with 1.0f rather than done here,
        // and CloseTX turns it off at SkillTime.
        TimeTaskTool.GetInstance.TimeTaskAdd(1.0f, new TimeTaskTool.voiddel(
            () =>
            {
                texiao.SetSkill3(true);
            }), false);

        StartSkillAnimation(name);
        StopAiBehavior();
        Invoke("Sethure", huerTime);
        Invoke("SetGuaiHouTui", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);
        // Invoke resolves the method by its exact name, so this schedules this class's CloseTX and
        // not the CloseTx called above.
        Invoke("CloseTX", SkillTime);

        //镜头，UI，角色相关
        Skill_Canera camer = GetPlayerObject().GetComponent<Skill_Canera>();
        // Camear undoes these three changes at 0.8 s, and _object stays hidden until then.
        camer.CloseCamera(true);
        camer.CloseUI(false);
        _object.SetActive(false);
        Invoke("Camear", 0.8f);
        // Only enemies within 5 units at cast time get SetUIScale(false) here.
        SetMonsterHpScale(false);
    }

    /// <summary>
    /// Reverses the camera, UI and _object changes that StartSkill made.
    /// </summary>
    void Camear()
    {
        Skill_Canera camer = GetPlayerObject().GetComponent<Skill_Canera>();
        camer.CloseCamera(false);
        camer.CloseUI(true);
        _object.SetActive(true);
    }

    void CloseTX()
    {
        texiao.SetSkill3(false);
    }
    void DouDong()
    {
        shake.shake();
    }

    /// <summary>
    /// Applies SetUIScale to every enemy within 5 units. A null entry in the AOI list is skipped.
    /// </summary>
    void SetMonsterHpScale(bool or)
    {    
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
                obj.GetComponent<MostDead>().SetUIScale(or);
            }
        }
    }

    /// <summary>
    /// 怪物后退
    /// </summary>
    void SetGuaiHouTui()
    {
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
                // The scale is turned back on once for each enemy in range, and each call re-reads
                // the AOI list. An enemy that has moved 5 or more units away since the cast keeps
                // SetUIScale(false).
                SetMonsterHpScale(true);
                obj.transform.DOMove(_po.Gettest().transform.position, 0.2f).SetEase(Ease.OutSine);
            }
        }
    }

    /// <summary>
    /// 技能恢复
    /// </summary>
    void Restore()
    {
        // Leaves the effect alone, because CloseTX, scheduled for the same SkillTime, turns it
        // off.
        RestoreAiBehavior();
        Player.GetInstance().skillRole = true;
        _isRestore = true;
    }

    void SetPower()
    {
        Player player = Player.GetInstance();
        int role = player.player_roleID - 1001;
        int power = (int)(player.Roledata[role].data.role_Atk * player.Roledata[role].data.role_SkillXishu_3 * (1 + soldier.AtkAddper));
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }

    /// <summary>
    /// Deals one area hit per call and chains every huerTime while number is below hureNum, so a
    /// cast deals hureNum hits, or one if hureNum is 1 or less.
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
    /// Ticks every 0.1 s, setting the fill to Timenum / time, until 0.1 s or less remains; it then
    /// clears the display and reopens the skill.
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
