/*
 * Runs the second skill of the role at roleinfo[2], pairing repeated damage with a short
 * slow-motion cut. StartSkill sets the time scale to 0.6, switches camera and UI through
 * Skill_Canera and changes the HP-bar scale of nearby monsters. QieHuan undoes all three. Sethure
 * deals the hits, Restore frees the role at SkillTime, CloseTX ends the effect at TXtime, and
 * DateTime runs the cooldown display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Skill3_2 : Skill
{
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    int number=0;
    float Timenum=0;
    public ShakeCamera shake;
    /// <summary>
    /// Delay before CloseTX switches the effect off. It is separate from SkillTime, because Restore
    /// here leaves the effect running.
    /// </summary>
    public  float TXtime;
    public GameObject _object;

    // Use this for initialization

    //技能的MOBUffID
    void Awake()
    {
        Player player = Player.GetInstance();

        if(player.SkillIDBuffIDIndexs[player.roleinfo[2].role_skillID_2]>0)
        {
          SkillidIndextemp = this.GetSkillIDIndex(player.roleinfo[2].role_skillID_2);
          if (SkillidIndextemp == -1)
          {
              return;
          }

          // An entry of 1 to 4 selects MoShiID2 to MoShiID5; for example, 2 takes the buffid of
          // mojingdatas[MoShiID3].
          switch (player.SkillIDBuffIDIndexs[player.roleinfo[2].role_skillID_2])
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
    bool isstarttime =true;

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
        music.SetMusic3(3);
        //技能中毒减少时间
        CloseTx();

        //智能方程技能处理
        SkillBuffDeal();

        /*
         * 连续使用两次技能进入CD
        */
        if (soldier.ISSkillUseCountAdd)
        {

            // The first of two paired uses sets no countdown, so DateTime's first tick finds
            // Timenum at 0 and reopens the lock straight away.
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

        StartSkillAnimation(this.name);

        StopAiBehavior();

       // All four delays use Invoke, which counts scaled time, so the 0.6 time scale set below
       // slows any of them still pending during the cut.
       this.Invoke("Sethure",huerTime);

        this.Invoke("Restore",SkillTime);

        this.Invoke("DateTime",0.1f);

        this.Invoke("CloseTX", TXtime);



        Skill_Canera c = GetPlayerObject().GetComponent<Skill_Canera>();

        c.CloseCamera(true);

        c.CloseUI(false);

       // QieHuan fires after 0.5 scaled seconds, which is about 0.83 real seconds at 0.6 (0.5 /
       // 0.6).
       Time.timeScale = 0.6f;

        this.Invoke("QieHuan", 0.5f);

        // The false here and the true in QieHuan bracket the cut for monsters near the player.
        this.SetMonsterHpScale(false);

        
    }
    void QieHuan()
    {
        Time.timeScale = 1;

        Skill_Canera c = GetPlayerObject().GetComponent<Skill_Canera>();

        c.CloseCamera(false);

        c.CloseUI(true);

        this.SetMonsterHpScale(true);
    }
    void CloseTX()
    {
        texiao.SetSkill2(false);
    }


    void SetMonsterHpScale(bool c)
    {
        // The player is taken as the first entry of the battle manager's player list; its AOI
        // component supplies the monsters.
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

            // A null entry is skipped; the monsters after it are still changed.
            if (gameObj == null)
            {
                continue;
            }
            //获取位置
            if (Vector3.Distance(player.transform.position, gameObj.transform.position) < 5f)
            {
                // Only monsters within 5 units get SetUIScale(c), and each one needs a MostDead
                // component.
                gameObj.GetComponent<MostDead>().SetUIScale(c);
            }
        }
    }
    /// <summary>
    /// Gives control back without touching the effect; CloseTX turns the effect off at TXtime
    /// instead.
    /// </summary>
    void Restore()
    {
        RestoreAiBehavior();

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
        // On the last hit, Restore also runs here unless animator layer 0 is in the Run state. The
        // role can therefore be released before SkillTime, and the scheduled Restore still runs
        // later.
        if (number >= hureNum)
        {
            //如果没有角色技能结束停止播放
            if (!action.GetCurrentAnimatorStateInfo(0).IsName("Run"))
            {
                  this.Restore();
            }

            // With atk 100 SetPower gives MinPower 90 and Maxower 110.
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

            // Fill is remaining time over full time; with time 4 and Timenum 2 after the
            // subtraction, the image is half full.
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
