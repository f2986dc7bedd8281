/*
 * Shows, for three configured skill IDs, the name of the buff currently chosen for each skill.
 * Player stores a chosen buff index per skill ID. Select turns that index into one of the skill
 * record's five MoShiID fields and returns the matching mojingdatas name.
 */
using UnityEngine;
using UnityEngine.UI;

public class WlWSkillBuffNameInit : MonoBehaviour
{
    public MoJingPanel mojingpanel;

    public Text Skill1BuffName;
    public Text SKill2BuffName;
    public Text Skill3BuffName;

    public int Skill1id;
    public int skill2id;
    public int skill3id;

    public void InitStatue()
    {
        // The panel keeps this reference, presumably to call Init again when buffs change.
        mojingpanel.wlwskillbuffnameinit = this;
        Init();
    }

    

    public void Init()
    {
        Player play = Player.GetInstance();
        // SkillIDBuffIDIndexs is indexed directly by skill ID, while skilldate is searched to find
        // the skill's position.
        Skill1BuffName.text = Select(play.SkillIDBuffIDIndexs[Skill1id], GetSkillidIndex(Skill1id));
        SKill2BuffName.text = Select(play.SkillIDBuffIDIndexs[skill2id], GetSkillidIndex(skill2id));
        Skill3BuffName.text = Select(play.SkillIDBuffIDIndexs[skill3id], GetSkillidIndex(skill3id));

    }

    /// <summary>
    /// 选择该技能被本次Buff的类型
    /// </summary>
    private string Select(int index, int skillidindex)
    {
        // A skill ID that is not found gives -1, and the label text becomes null.
        if(skillidindex < 0)
        {
            return null;
        }
        Player play = Player.GetInstance();
        // Stored indices 0–4 select MoShiID1–MoShiID5. Any other value returns null.
        switch (index)
        {
            case 0:
                return play.mojingdatas[play.skilldate[skillidindex].MoShiID1].name;

            case 1:
                return play.mojingdatas[play.skilldate[skillidindex].MoShiID2].name;

            case 2:
                return play.mojingdatas[play.skilldate[skillidindex].MoShiID3].name;

            case 3:
                return play.mojingdatas[play.skilldate[skillidindex].MoShiID4].name;

            case 4:
                return play.mojingdatas[play.skilldate[skillidindex].MoShiID5].name;


        }
        return null;
    }

    private int GetSkillidIndex(int Skillid)
    {
        Player play = Player.GetInstance();
        // This linear search returns the first matching position.
        for(int i = 0; i < play.skilldate.Length; i ++)
        {
            if(play.skilldate[i].ID == Skillid)
            {
                return i;
            }
        }
        return -1;
    }

}
