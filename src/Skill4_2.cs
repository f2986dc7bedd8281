/*
 * Runs the second skill of the role at roleinfo[3] as a dash. StartSkill sets the cooldown
 * display, turns the effect on, renames the object to pick the opening animation and shakes the
 * camera. MoveRole follows after 0.3 s. It lands the first hit, moves the player to a front point
 * while the effect moves to a back point, then snaps the effect back, restores the role scale,
 * plays the second animation and frees the role 0.2 s later. The last Sethure hit also moves
 * nearby monsters through SetGuaiHouTui.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Skill4_2 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    int number = 0;
    float Timenum = 0;
    // Use this for initialization
    public ShakeCamera shake;
    //技能的MOBUffID
    void Awake()
    {
        Player player = Player.GetInstance();

        // An entry of 1 to 4 selects MoShiID2 to MoShiID5 for the buff of the role's second skill.
        if (player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_2] > 0)
        {
            SkillidIndextemp = this.GetSkillIDIndex(player.roleinfo[3].role_skillID_2);
            if (SkillidIndextemp == -1)
            {
                return;
            }


            switch (player.SkillIDBuffIDIndexs[player.roleinfo[3].role_skillID_2])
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
        for (int i = 0; i < player.skilldate.Length; i++)
        {
            if (player.skilldate[i].ID == skillid)
            {
                return i;
            }
        }
        return -1;
    }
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
        music.SetMusic4(3);

        CloseTx();

        //智能方程技能处理
        SkillBuffDeal();

        /*
        * 连续使用两次技能进入CD
       */
        if (soldier.ISSkillUseCountAdd)
        {
            // Paired use: only every second cast sets a countdown, 1.5 times time, and resets the
            // counter.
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

        texiao.SetSkill2(true);

        Player.GetInstance().skillRole = false;


        // A component's name is its GameObject's name, so this renames the object, and
        // StartSkillAnimation receives the new name.
        this.name = "Skill1_a";

        StartSkillAnimation(this.name);

        StopAiBehavior();  //停止移动

        // Nothing here schedules Sethure; MoveRole starts the hits by calling it directly.
        this.Invoke("DateTime", 0.1f);

        this.Invoke("MoveRole", 0.3f);

        // Shakes with whatever level and time the ShakeCamera currently holds.
        this.DouDong();

    }


    void MoveRole()
    {
        // The first hit lands at 0.3 s; Sethure then repeats every huerTime on its own.
        this.Sethure();

        RoleScale rolescale = GetPlayerObject().GetComponent<RoleScale>();

        rolescale.SetScale(false);

        Vector3 front = GetPlayerObject().GetComponent<SkillPosition>().GetQian().transform.position;

        GetPlayerObject().transform.DOMove(front, 0.5f);

        Vector3 back = GetPlayerObject().GetComponent<SkillPosition>().GetHou().transform.position;

        // Both moves last 0.5 s, so the player and the effect arrive together before the
        // completion callback runs.
        texiao.GetSkill2().transform.DOMove(back, 0.5f).OnComplete(() =>
        {
            // A 0.01 s tween returns the effect to the player's position after the dash.
            texiao.GetSkill2().transform.DOMove(GetPlayerObject().transform.position, 0.01f);

            GetPlayerObject().GetComponent<RoleScale>().SetScale(true);

            this.name = "Skill1_b";

            StartSkillAnimation(this.name);

            // skillRole stays false until this Restore, which comes 0.2 s after the dash ends.
            this.Invoke("Restore", 0.2f);
        });
    }

    void DouDong()
    {
        shake.shake();
    }
    /// <summary>
    /// Unlike the rise-and-drop skill's version, this one does not shake the camera afterwards; it
    /// runs only from the final hit.
    /// </summary>
    void SetGuaiHouTui()
    {
        //把怪物弹开一定的距离

        System.Collections.ArrayList players = BattleManager.GetInstance().getPlayer();



        GameObject player = players[0] as GameObject;


        BattleEntityAOI baoi = player.GetComponent<BattleEntityAOI>();

        //获取攻击范围内的怪物
        System.Collections.ArrayList monsterList = baoi.GetAOIList();

        if (monsterList.Count == 0)
        {
            baoi.Scanning();
            monsterList = baoi.GetAOIList();
        }

        for (int i = 0; i < monsterList.Count; i++)
        {
            GameObject gameObj = monsterList[i] as GameObject;

            // A null entry is skipped, so later monsters are still pushed.
            if (gameObj == null)
            {
                continue;
            }
            //获取位置
            if (Vector3.Distance(player.transform.position, gameObj.transform.position) < 5f)
            {
                OnTestPosition test = gameObj.GetComponent<OnTestPosition>();

                // The local test is the monster's own OnTestPosition, not the test used for the
                // damage centre.
                gameObj.transform.DOMove(test.Gettest().transform.position, 0.2f).SetEase(Ease.Linear);
            }
        }
    }
    /// <summary>
    /// Restore switches the effect off and gives control and skillRole back.
    /// </summary>
    void Restore()
    {
        RestoreAiBehavior();//开启移动
        //结束技能引导
        texiao.SetSkill2(false);
        Player.GetInstance().skillRole = true;
    }

    //计算技能输出
    void SetPower()
    {
        Player player = Player.GetInstance();
        int roleIndex = player.player_roleID - 1001;
        int atk = (int)(player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_2 * (1 + soldier.AtkAddper));
        MinPower = (int)(atk * 0.9f);
        Maxower = (int)(atk * 1.1f);
    }

    void Sethure()
    {
        number++;
        // The final hit first moves monsters within 5 units, then deals damage, so the damage
        // round is centred at test.Gettest() after the tweens have begun.
        if (number >= hureNum)
        {
            SetPower();
            this.SetGuaiHouTui();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);
            number = 0;
            return;
        }
        this.SetPower();
        harm.Skillround(test.Gettest().transform.position, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);

        this.Invoke("Sethure", huerTime);
    }

    void DateTime()
    {
        if (Timenum > 0.1f)
        {

            mtext.text = Timenum.ToString("F1");

            Timenum -= 0.1f;

            // With time 6 and Timenum 3, the fill is 0.5.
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
