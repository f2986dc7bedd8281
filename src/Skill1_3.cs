/*
 * Runs a multi-hit dash skill in which the player's object jumps from target to target and strikes
 * each one. OnHuanying checks the gates, and InfoDate gathers live enemies within 12 units into
 * two parallel lists: positions go in movelist and objects in movelist2. Initlist pads both lists
 * to SkillNumberMax, and Moveplayer then re-invokes itself every 0.2 s, taking the entry at num
 * each time. Once SkillNumberMax hits are done it hands the player back. DateTime runs the
 * cooldown display in 0.1 s steps, and Awake picks the buff id from the skill data of
 * roleinfo[0].role_skillID_3.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Skill1_3 : Skill
{
    /// <summary>
    /// Base cooldown in seconds. DateTime divides the remaining time by it to get the fill.
    /// </summary>
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    /// <summary>
    /// Remaining cooldown in seconds. DateTime lowers it by 0.1 on each tick.
    /// </summary>
    private float Timenum;

    /// <summary>
    /// 怪物数量限制
    /// </summary>
    private int skillMoveNumber;

    /// <summary>
    /// Holds positions captured at cast time, so each dash goes to where the enemy stood then, even
    /// if it has since moved. It is paired by index with movelist2, and the two lists must stay the
    /// same length.
    /// </summary>
    private ArrayList movelist = new ArrayList();
    private ArrayList movelist2 = new ArrayList();

    /// <summary>
    /// Number of hits per cast. It is 5 by default, and Initlist raises it to 7 when
    /// ISSkillAtkCountAdd is set; no line here sets it back to 5.
    /// </summary>
    private int SkillNumberMax = 5;
    /// <summary>
    /// Index of the next entry Moveplayer reads. OnHuanying resets it to 0 before the first hit.
    /// </summary>
    private int num = 0;

    public GameObject _object;

    /// <summary>
    /// False while the cooldown runs. OnHuanying clears it and the last DateTime tick sets it back.
    /// </summary>
    private bool isstarttime = true;
    private Vector3 moveobejct;
    /// <summary>
    /// Reads SkillIDBuffIDIndexs for this role's third skill. A value of 1 to 4 selects MoShiID2 to
    /// MoShiID5 of the matching skilldate entry and stores that buffid in SkillBuffid and the id in
    /// mojingidtemp. A value of 0 or less, any other value, or no matching skilldate entry leaves
    /// both fields unchanged.
    /// </summary>
    void Awake()
    {
        Player player = Player.GetInstance();
        if (player.SkillIDBuffIDIndexs[player.roleinfo[0].role_skillID_3] > 0)
        {
            SkillidIndextemp = GetSkillIDIndex(player.roleinfo[0].role_skillID_3);
            if (SkillidIndextemp == -1)
            {
                return;
            }
            switch (player.SkillIDBuffIDIndexs[player.roleinfo[0].role_skillID_3])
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
    /// Linear search that returns the first skilldate index whose ID matches, or -1 when none does
    /// (including for an empty array).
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
    public void OnHuanying()
    {
        // Outside Xinshou mode the cast also needs gameskillKey and a Xinshou_key of 4 or 99, and
        // a cast that starts consumes gameskillKey.
        if (!Player.GetInstance().Xinshou)
        {
            if (!Player.GetInstance().gameskillKey)
            {
                return;
            }
            if (Player.GetInstance().Xinshou_key != 4 && Player.GetInstance().Xinshou_key != 99)
            {
                return;
            }
        }
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        // This cast clears skillRole below and Moveplayer's last step sets it back, so a second
        // cast is refused while the dash is running.
        if (!Player.GetInstance().skillRole)
        {
            return;
        }
        // InfoDate runs before any state changes, so a cast with no target in range costs nothing:
        // no cooldown starts and no flags change.
        if (!InfoDate())
        {
            return;
        }
        // Turning the scale off here is paired with SetScale(true) in Moveplayer's final step.
        RoleScale scale = GetPlayerObject().GetComponent<RoleScale>();
        scale.SetScale(false);
        StartSkillAnimation("Standby");
        // Moveplayer counts hits from this zero, and the cast ends when the count reaches
        // SkillNumberMax.
        skillMoveNumber = 0;
        Player.GetInstance().skillRole = false;
        SkillBuffDeal();
        CloseTx();
        // With ISSkillUseCountAdd the cooldown starts only on every second cast and lasts 1.5
        // times as long; for example time = 4 gives Timenum = 6. The label shows Timenum, and the
        // fill can start above 1 until the first tick.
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

        StopAiBehavior();

        // Moveplayer reads movelist[num], so num must be back at 0 before padding and the first
        // hit; a stale value would index past the lists.
        num = 0;
        Initlist();
        // The first hit happens at once and the rest follow every 0.2 s. With 5 hits the last
        // lands at 0.8 s and control returns at 1.0 s; with 7 hits control returns at 1.4 s.
        Moveplayer();
        // skill3 is set and SetXianshi2(2) is called only outside Xinshou mode.
        if (!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().gameskillKey = false;
            Player.GetInstance().skill3 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(2);
        }
        // DateTime starts even when this cast started no cooldown (the first use under
        // ISSkillUseCountAdd). Timenum is then 0, so the first tick only hides the label and keeps
        // the skill open.
        Invoke("DateTime", 0.1f);
    }

    /// <summary>
    /// Pads both lists up to SkillNumberMax by repeating the targets found, so fewer enemies take
    /// several hits. Lists that already hold SkillNumberMax or more entries are left alone, and
    /// Moveplayer then uses only the first SkillNumberMax of them. InfoDate has already ensured at
    /// least one entry.
    /// </summary>
    void Initlist()
    {
        if (!soldier.ISSkillAtkCountAdd)
        {
            if (movelist.Count < 5)
            {
                // One target takes every hit, while the dash positions zig-zag along z around it:
                // offsets 0, -3, +3, -3, 0.
                if (movelist.Count == 1)
                {
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);

                    Vector3 temp = (Vector3)movelist[0];
                    temp.z -= 3.0f;
                    movelist.Add(temp);

                    temp.z += 6.0f;
                    movelist.Add(temp);


                    temp.z -= 6.0f;
                    movelist.Add(temp);

                    temp.z += 3.0f;
                    movelist.Add(temp);

                }
                else if (movelist.Count == 2)
                {
                    // Two targets alternate 0, 1, 0, 1, 0, and each added position is copied from
                    // the target at the same index.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                    movelist.Add((Vector3)movelist[0]);
                }
                else if (movelist.Count == 3)
                {
                    // Three targets are hit in the order 0, 1, 2, 0, 1.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                }
                else if (movelist.Count == 4)
                {
                    // Four targets are hit in the order 0, 1, 2, 3, 0.
                    movelist2.Add(movelist2[0] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                }
            }
        }
        else
        {
            // The seven-hit variant extends the same patterns to 7 entries.
            SkillNumberMax = 7;
            if (movelist.Count < 7)
            {
                if (movelist.Count == 1)
                {
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);

                    // A single target gets z offsets 0, -3, +3, -3, 0, -3, 0.
                    Vector3 temp = (Vector3)movelist[0];
                    temp.z -= 3.0f;
                    movelist.Add(temp);

                    temp.z += 6.0f;
                    movelist.Add(temp);


                    temp.z -= 6.0f;
                    movelist.Add(temp);

                    temp.z += 3.0f;
                    movelist.Add(temp);

                    temp.z -= 3.0f;
                    movelist.Add(temp);

                    temp.z += 3.0f;
                    movelist.Add(temp);
                }
                else if (movelist.Count == 2)
                {
                    // Two targets give 0, 1, 0, 1, 0, 1, 0.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                    movelist.Add((Vector3)movelist[0]);
                }
                else if (movelist.Count == 3)
                {
                    // Three targets give 0, 1, 2, 0, 1, 0, 1.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                }
                else if (movelist.Count == 4)
                {
                    // Four targets give 0, 1, 2, 3, 0, 1, 0.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);
                    movelist2.Add(movelist2[0] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                    movelist.Add((Vector3)movelist[0]);
                }
                else if (movelist.Count == 5)
                {
                    // Five targets give 0, 1, 2, 3, 4, 0, 1.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist2.Add(movelist2[1] as GameObject);

                    movelist.Add((Vector3)movelist[0]);
                    movelist.Add((Vector3)movelist[1]);
                }
                else if (movelist.Count == 6)
                {
                    // Six targets get target 0 again as the seventh hit.
                    movelist2.Add(movelist2[0] as GameObject);
                    movelist.Add((Vector3)movelist[0]);
                }
            }
        }
    }

    void ListADD(Vector3 _object)
    {
        movelist.Add(_object);
    }

    void Listadd2(GameObject _object)
    {
        movelist2.Add(_object);
    }
    /// <summary>
    /// Rebuilds both lists from GetMostList. It clears them, then keeps each non-null entry within
    /// 12 units of the player whose BattleEntity life is above 0, adding its position and object
    /// together so the indexes stay paired. It returns false for a null list or when nothing
    /// qualifies.
    /// </summary>
    bool InfoDate()
    {
        ArrayList list = GetMostList();
        if (list == null)
        {
            return false;
        }
        movelist.RemoveRange(0, movelist.Count);
        movelist2.RemoveRange(0, movelist2.Count);
        bool found = false;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = list[i] as GameObject;
            if (obj != null)
            {
                BattleEntity entity = obj.GetComponent<BattleEntity>();
                if (Vector3.Distance(GetPlayerObject().transform.position, obj.transform.position) < 12 && entity.life > 0)
                {
                    ListADD(obj.transform.position);
                    Listadd2(obj);
                    found = true;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// For example power = 100 gives MinPower 90 and Maxower 110. These are passed to harm in that
    /// order.
    /// </summary>
    void SetPower()
    {
        Player player = Player.GetInstance();
        // A player_roleID of 1001 maps to Roledata[0].
        int role = player.player_roleID - 1001;
        // The value is truncated to int. For example, role_Atk 200, role_SkillXishu_3 0.5 and
        // AtkAddper 0.2 give 200 × 0.5 × 1.2 = 120.
        int power = (int)(player.Roledata[role].data.role_Atk * player.Roledata[role].data.role_SkillXishu_3 * (1 + soldier.AtkAddper));
        MinPower = (int)(power * 0.9f);
        Maxower = (int)(power * 1.1f);
    }
    /// <summary>
    /// Each call either performs one hit or, once skillMoveNumber reaches SkillNumberMax, ends the
    /// cast. Ending lifts _object to y 10, turns off the skill effect, restores the AI, hands
    /// skillRole back and resets the scale.
    /// </summary>
    void Moveplayer()
    {
        if (skillMoveNumber >= SkillNumberMax)
        {
            _object.transform.DOMoveY(10, 0.3f);
            texiao.SetSkill3(false);
            RestoreAiBehavior();
            skillMoveNumber = 0;
            Player.GetInstance().skillRole = true;
            RoleScale scale = GetPlayerObject().GetComponent<RoleScale>();
            scale.SetScale(true);
        }
        else
        {
            music.SetMusic1(4);
            // num and skillMoveNumber advance together. Padding leaves at least SkillNumberMax
            // entries, so num stays in range.
            Vector3 temp = (Vector3)movelist[num];
            GameObject _tempobject = movelist2[num] as GameObject;
            num++;
            skillMoveNumber++;
            // Power is recomputed before every hit, so stat changes during the dash apply to the
            // later hits.
            SetPower();
            // The 0.1 s move fits inside the 0.2 s gap before the next hit.
            GetPlayerObject().transform.DOMove(temp, 0.1f);
            // When ISDebuff is off, -1 is passed as the buff id.
            harm.SkillAlone(_tempobject, MinPower, Maxower, DoubleHurtper, EnemyKillPer, ISDebuff ? SkillBuffid : -1);
            texiao.SetSkill3(true);
            Invoke("Moveplayer", 0.2f);
        }
        

    }

    void TingDun()
    {
    }

    /// <summary>
    /// Cooldown tick run every 0.1 s through Invoke. While more than 0.1 s remains it shows the
    /// value with one decimal, subtracts 0.1 and sets the fill to Timenum / time; otherwise it
    /// zeroes everything, hides the label and reopens the skill. For time = 2 the first tick shows
    /// "2.0" and leaves a fill of 0.95, and about 20 ticks finish the cooldown.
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
