/*
 * Upgrades one of the current role's three skills when its button is pressed, with type choosing
 * which skill. While Xinshou is false, only the button matching the current Xinshou_key step
 * works, and pressing it advances the XinShou_LvUp guide. The cost is taken with UseGold. On
 * success the skill level rises and the gold HUD, effect, sound, button image, skill panel and
 * achievement are refreshed. On failure a gift panel opens and retries the upgrade when it closes.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkillLV : MonoBehaviour {

    public int type;//1,2,3;
    public Skill_Button skillDate;
    public InfoGameDate gamedate;
    public GameObject texiao;
 
	public void SkillLv(){



        Player player = Player.GetInstance();
        // Guide gate: type 1 needs key 6, type 2 needs key 7 and other types need key 8, while key
        // 99 lets any type through; otherwise the press is ignored.
        if (!player.Xinshou)
        {
            if (type == 1)
            {
                if (Player.GetInstance().Xinshou_key != 6 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
            else if (type == 2)
            {
                if (Player.GetInstance().Xinshou_key != 7 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
            else
            {
                if (Player.GetInstance().Xinshou_key != 8 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
        }

        int skillID = 0;
        int skill_LvValue = 0;
        int roleid = player.player_roleID-1001;
        if (type == 1)
        {
            skillID = player.Roledata[roleid].data.role_skillID_1;
            skill_LvValue = player.Roledata[roleid].SkillLV_1;
            // The guide step advances here, ahead of the gold check, whatever that check's
            // outcome.
            if (Player.GetInstance().Xinshou_key == 6)
            {
                Player.GetInstance().Xinshou_key = 7;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou6(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou7(true);

            }
        }

        else if (type == 2)
        {

            skillID = player.Roledata[roleid].data.role_skillID_2;
            skill_LvValue = player.Roledata[roleid].SkillLV_2;
            if (Player.GetInstance().Xinshou_key == 7)
            {
                Player.GetInstance().Xinshou_key = 8;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou7(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou8(true);

            }
        }
        else {
            skillID = player.Roledata[roleid].data.role_skillID_3;
            skill_LvValue = player.Roledata[roleid].SkillLV_3;
            if (Player.GetInstance().Xinshou_key == 8)
            {
                Player.GetInstance().Xinshou_key = 9;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou8(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou9(true);

            }
        
        }



        // The cost is the current skill level times the skill's Skillgold, so level 3 with a
        // Skillgold of 200 costs 600.
        int gold = skill_LvValue * GetGold(skillID);
        if (player.UseGold(gold)) {
            
            player.SetSkillLv(roleid,type,skillID);
            gamedate.UpUIGold();
            // Turning the effect off and on again restarts it even if it was still active.
            texiao.SetActive(false);
            texiao.SetActive(true);
            GameObject.Find("Music2").GetComponent<Music2>().SetMusic(7);
            //变更技能等级Texture值
            if (type == 1)
            {
                skillID = player.Roledata[roleid].data.role_skillID_1;
                skill_LvValue = player.Roledata[roleid].SkillLV_1;
            }

            else if (type == 2)
            {

                skillID = player.Roledata[roleid].data.role_skillID_2;
                skill_LvValue = player.Roledata[roleid].SkillLV_2;
            }
            else
            {
                skillID = player.Roledata[roleid].data.role_skillID_3;
                skill_LvValue = player.Roledata[roleid].SkillLV_3;
            }

            // Recomputes the next upgrade's cost from the new level to pick the button image:
            // shenjijian-2 when gold no longer covers that cost, shenjijian- otherwise.
            gold = skill_LvValue * GetGold(skillID);
            string url = string.Empty;

            if (gold > player.gold)
            {
                url = "Image/shenjijian-2";
                this.GetComponent<Image>().overrideSprite = Resources.Load(url.Trim(), typeof(Sprite)) as Sprite;
            }

            else
            {
                url = "Image/shenjijian-";
                this.GetComponent<Image>().overrideSprite= Resources.Load(url.Trim(), typeof(Sprite)) as Sprite;
            }

            skillDate.InitSkillDate();

            AchievementStatic.instance.Set(AchievementNamespace.AchievementType.SkillLevel, skill_LvValue);
        }
        else
        {
            // Time stops while the gift panel is up. Its callback, whatever flag it gets, restarts
            // time, refreshes gold and calls SkillLv again, which reopens the panel if gold is
            // still short.
            Time.timeScale = 0;

            UIManager.Instance.GiftClickSingle(10,(flag)=>{

                Time.timeScale = 1;
                gamedate.UpUIGold();
                SkillLv();
            });
        
        }

	}


    int GetGold(int id)
    {
        int value = 0;
        Player player = Player.GetInstance();
        // Looks only at the first 15 skilldate entries and returns the first match; an unknown id
        // gives 0, which makes the cost 0.
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {

                value = player.skilldate[i].Skillgold;
                return value;
            }
        }

        return value;
    }
}
