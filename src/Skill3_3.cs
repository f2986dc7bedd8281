/*
 * Runs the third skill of the role at roleinfo[2] as a timed sequence. StartSkill sets the time
 * scale to 0.8 and raises _object to y 16. ScaleRole then restores normal speed and calls
 * RoleScale.SetScale(false), and SetMacer lowers _object to y 10. When that tween completes,
 * ReSKill and Restore release the role. Alongside this, Sethure deals the hits, SetGuaiHouTui
 * moves nearby monsters and shakes the camera, CloseTX ends the effect at SkillTime and DateTime
 * runs the cooldown display. Release comes from the tween chain, not from a SkillTime timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Skill3_3 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    int number = 0;
    float Timenum = 0;
    public float TxTime;
    public ShakeCamera shake;
    public GameObject _object;
    // Use this for initialization

    //技能的MOBUffID
    void Awake()
    {
        Player player = Player.GetInstance();

        // Entries 1 to 4 map to MoShiID2 to MoShiID5 of the matching skilldate record; the role's
        // third skill ID is looked up.
        if (player.SkillIDBuffIDIndexs[player.roleinfo[2].role_skillID_3] > 0)
        {
            SkillidIndextemp = this.GetSkillIDIndex(player.roleinfo[2].role_skillID_3);
            if (SkillidIndextemp == -1)
            {
                return;
            }


            switch (player.SkillIDBuffIDIndexs[player.roleinfo[2].role_skillID_3])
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
        music.SetMusic3(4);

        // Stays false from here until ReSKill runs at the end of the lowering tween.
        _isRestore = false;

        //智能放火技能处理
        SkillBuffDeal();

        /*
        * 连续使用两次技能进入CD
       */
        if (soldier.ISSkillUseCountAdd)
        {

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


        // CloseTx is the inherited method. The Invoke below names CloseTX, this class's own
        // method, which only switches the effect off.
        this.CloseTx();
        Player.GetInstance().skillRole = false;

        texiao.SetSkill3(true);

        StartSkillAnimation(this.name);

        StopAiBehavior();

        this.Invoke("Sethure", huerTime);

        // SetGuaiHouTui fires together with the first hit, so monsters start moving as damage
        // begins.
        this.Invoke("SetGuaiHouTui", huerTime);

        this.Invoke("DateTime", 0.1f);

        this.Invoke("CloseTX", SkillTime);

        // 0.2f * 6 is 1.2, the same length as the rise tween below, so normal speed returns as
        // _object reaches y 16. Both Invoke and the tween count scaled time, so this takes about
        // 1.5 real seconds at 0.8.
        this.Invoke("ScaleRole", 0.2f * 6);

        Time.timeScale = 0.8f;

        _object.transform.DOMoveY(16, 1.2f);


    }

    void ScaleRole()
    {
        Time.timeScale = 1;

        RoleScale rolescale = GetPlayerObject().GetComponent<RoleScale>();
        
        rolescale.SetScale(false);

        // SetMacer starts the lowering 0.8 s after normal speed returns.
        this.Invoke("SetMacer", 0.8f);
    }
    void SetMacer()
    {
        // ReSKill runs before Restore, so skillRole and _isRestore are set before the AI and role
        // scale are restored. If the tween never completes, neither runs.
        _object.transform.DOMoveY(10, 1f).OnComplete(() =>
        {
            this.ReSKill();

            this.Restore();
        });
    }

    void ReSKill()
    {
        Player.GetInstance().skillRole = true;

        _isRestore = true;
    }

    void CloseTX()
    {
        texiao.SetSkill3(false);
    }

    void DouDong()
    {
        // This shake uses 18 and 0.3. ReDouDong then writes 15 and 0.2 back into the same fields
        // right after shake() returns.
        shake.shakeLevel = 18;
        shake.setShakeTime = 0.3f;
        shake.shake();

        this.ReDouDong();
    }

    void ReDouDong()
    {
        shake.shakeLevel = 15;
        shake.setShakeTime = 0.2f;
    }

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


            // A null entry is skipped; the later monsters and the camera shake at the end still follow.
            if (gameObj == null)
            {
                continue;
            }
            //获取位置
            if (Vector3.Distance(player.transform.position, gameObj.transform.position) < 5f)
            {
                // This local test is the monster's own OnTestPosition. It hides the inherited test
                // field that Sethure uses for the damage centre.
                OnTestPosition test = gameObj.GetComponent<OnTestPosition>();

                // Each monster within 5 units moves linearly to its own test point in 0.2 s.
                gameObj.transform.DOMove(test.Gettest().transform.position, 0.2f).SetEase(Ease.Linear);
            }
        }

        this.DouDong();

    }

    void Restore()
    {
        RestoreAiBehavior();

        RoleScale rolescale = GetPlayerObject().GetComponent<RoleScale>();

        rolescale.SetScale(true);

    }

    //计算技能输出
    void SetPower()
    {
        Player player = Player.GetInstance();
        int roleIndex = player.player_roleID - 1001;
        int atk = (int)(player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_3 * (1 + soldier.AtkAddper));

        // With atk 100 this gives MinPower 90 and Maxower 110.
        MinPower = (int)(atk * 0.9f);
        Maxower = (int)(atk * 1.1f);

    }
    void Sethure()
    {
        number++;
        // Hits start at huerTime and repeat every huerTime until hureNum hits are dealt; hureNum 2
        // gives one hit at huerTime and one at twice huerTime.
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

            // Fill is remaining time over full time; time 5 with Timenum 1 gives 0.2.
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
