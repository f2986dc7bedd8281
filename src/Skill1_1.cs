/*
 * Runs the skill tied to the role's role_skillID_2: Awake looks up the chosen mojing buff, then
 * StartSkill checks the tutorial and cooldown gates, applies the buff, pauses AI and moves the
 * hero to its OnTestPosition point in slowed time. Timers queued with Invoke do the rest: Sethure
 * deals the hits huerTime apart, SetGuaiHouTui pushes nearby monsters back, DateTime runs the
 * on-screen cooldown every 0.1 s, and Restore ends the skill after SkillTime. Player.skillRole
 * stays cleared while the skill runs, so Skill1_2 cannot start until Restore sets it again.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill1_1 : Skill {
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    private int number = 0;
    private float Timenum = 0;
    public ShakeCamera shake;
    public GameObject _object;
    private bool isstarttime = true;
    private void Awake()
    {
        Player play_instance = Player.GetInstance();
        // A value of 1 to 4 in SkillIDBuffIDIndexs picks MoShiID2 to MoShiID5 of the skill's data;
        // 0 or less, or any other value, leaves SkillBuffid at -1.
        if (play_instance.SkillIDBuffIDIndexs[play_instance.roleinfo[0].role_skillID_2] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(play_instance.roleinfo[0].role_skillID_2);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (play_instance.SkillIDBuffIDIndexs[play_instance.roleinfo[0].role_skillID_2])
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
    /// <summary>
    /// Linear search of skilldate by ID; -1 when absent, which makes Awake keep the defaults.
    /// </summary>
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
        // In tutorial mode the skill fires only at tutorial step 3 or with the free-play key 99,
        // and each use that starts spends gameskillKey.
        if (Player.GetInstance().Xinshou == false)
        {
            if (Player.GetInstance().gameskillKey == false)
            {
                return;
            }
            if (Player.GetInstance().Xinshou_key != 3 && Player.GetInstance().Xinshou_key != 99)
            {
                return;
            }
        }
        // isstarttime stays false until DateTime finishes the countdown.
        if (isstarttime == false)
        {
            return;
        }
        if (Getrestore() == false)
        {
            return;
        }
        // skillRole lives on Player, so a cast is refused while any skill that clears it is
        // running.
        if (Player.GetInstance().skillRole == false)
        {
            //当前技能正在CD中
            return;
        }
        if (Player.GetInstance().Xinshou == false)
        {
            Player.GetInstance().gameskillKey = false;
        }
        music.SetMusic1(3);
        SkillBuffDeal();
        _isRestore = false;
        //使用技能的次数
        if (soldier.ISSkillUseCountAdd == true)
        {
            // With ISSkillUseCountAdd set, only every second use starts a countdown, and that one
            // is 1.5 times as long: time 10 means none on the first use and 15 s on the second.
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
        CloseTx();//取消人物身上不用的特效
        Player.GetInstance().skillRole = false;
        texiao.SetSkill1(true);
        StartSkillAnimation(name);
        StopAiBehavior();
        MovePlayer(test.Gettest().transform.position);  
        // Invoke delays use scaled time, so the 0.4 time scale set by MovePlayer stretches them
        // until the move completes.
        Invoke("Sethure", huerTime);
        Invoke("SetGuaiHouTui", huerTime);
        Invoke("Restore", SkillTime);
        Invoke("DateTime", 0.1f);
        // Runs after MovePlayer, so monster HP UI within 5 units stays hidden during the move; the
        // tween's onComplete shows it again.
        SetMonsterHpScale(false);
    }

    private void MovePlayer(Vector3 position)
    {
        // DOTween moves use scaled time by default, so this 0.5 s move takes about 1.25 s of real
        // time at 0.4.
        Time.timeScale = 0.4f;
        Tweener move = GetPlayerObject().transform.DOMove(position, 0.5f);
        Skill_Canera camera = GetPlayerObject().GetComponent<Skill_Canera>();
        camera.CloseCamera(true);
        camera.CloseUI(false);
        camera.StarAction();
        _object.SetActive(false);
        // When the move ends: normal time again, a camera shake 0.2 s later, and camera, UI and
        // monster HP UI back to normal.
        move.onComplete = () =>
        {
            Time.timeScale = 1f;
            print("移动完毕事件");
            Invoke("DouDong", 0.2f);
            camera.CloseCamera(false);
            _object.SetActive(true);
            camera.CtarAction();
            camera.CloseUI(true);
            SetMonsterHpScale(true);
        };
    }
    private void DouDong()
    {
        shake.shake();
    }
    /// <summary>
    /// Every monster within 5 units of the hero is tweened in 0.2 s, easing out, to the point its
    /// own OnTestPosition gives.
    /// </summary>
    private void SetGuaiHouTui()
    {
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject hero = list[0] as GameObject;//获取gameobject对象
        BattleEntityAOI battleentityaoi = hero.GetComponent<BattleEntityAOI>();
        ArrayList getao = battleentityaoi.GetAOIList();
        if (getao.Count == 0)
        {
            battleentityaoi.Scanning();
            getao = battleentityaoi.GetAOIList();
        }

        for (int i = 0; i < getao.Count; i++)
        {
            GameObject temp = getao[i] as GameObject;
            // A destroyed entry is skipped; the monsters after it are still checked.
            if (temp == null)
            {
                continue;
            }
            if (Vector3.Distance(hero.transform.position, temp.transform.position) < 5.0f)
            {
                OnTestPosition test = temp.GetComponent<OnTestPosition>();
                
                Tweener move = temp.transform.DOMove(test.Gettest().transform.position, 0.2f);
                move.SetEase(Ease.OutSine);
            }
        }
    }
    private void SetMonsterHpScale(bool or)
    {
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject hero = list[0] as GameObject;//获取gameobject对象
        BattleEntityAOI battleentityaoi = hero.GetComponent<BattleEntityAOI>();
        ArrayList getao = battleentityaoi.GetAOIList();
        if (getao.Count == 0)
        {
            battleentityaoi.Scanning();
            getao = battleentityaoi.GetAOIList();
        }

        for (int i = 0; i < getao.Count; i++)
        {
            GameObject temp = getao[i] as GameObject;
            if (temp == null)
            {
                continue;
            }
            if (Vector3.Distance(hero.transform.position, temp.transform.position) < 5.0f)
            {
                temp.GetComponent<MostDead>().SetUIScale(or);
            }
        }
    }
    /// <summary>
    /// In tutorial mode it unlocks skill2 and hides panel 1 through IsXinshou.SetXianshi2, which
    /// also sets the time scale back to 1.
    /// </summary>
    private void Restore()
    {
        texiao.SetSkill1(false);
        RestoreAiBehavior();
        Player.GetInstance().skillRole = true;
        _isRestore = true;
        if (Player.GetInstance().Xinshou == false)
        {
            Player.GetInstance().skill2 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(1);
        }
    }

    private void SetPower()
    {
        Player play_instance = Player.GetInstance();
        // Role IDs start at 1001, so role 1001 reads Roledata[0].
        int index = play_instance.player_roleID - 1001;
        int power = (int)(play_instance.Roledata[index].data.role_Atk * play_instance.Roledata[index].data.role_SkillXishu_2 *(1+soldier.AtkAddper));
        // Base 100 gives MinPower 90 and Maxower 110.
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }
    //发动技能设置伤害
    private void Sethure()
    {
        // Hits hureNum times in all, huerTime apart, recomputing power each hit: with hureNum 3,
        // the calls see number 1 and 2 and reschedule, then number 3 hits once more and resets to
        // 0; hureNum 1 or less gives one hit.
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
        }
    }

    /// <summary>
    /// Counts down 0.1 per call, every 0.1 s: with time 5 the label shows 5.0, then 4.9, and the
    /// fill drops to 4.9 / 5 = 0.98 after the first tick; at 0.1 or less it resets, allows casting
    /// again and hides the counter.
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
