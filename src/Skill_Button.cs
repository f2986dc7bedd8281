/*
 * Slides a skill panel in and out with DOTween and fills three skill slots for the current role.
 * Both slide methods return early unless Xinshou is true or Xinshou_key is one of the values they
 * allow. Their completion callbacks move Xinshou_key from 5 to 6 when opening and from 9 to 99
 * when closing. InitSkillDate reads the role's three skill ids and levels from Player.Roledata. It
 * looks up each skill's name, description, sprite and unit gold through the private searches, and
 * shows cost as level times unit gold. Each cost button sprite depends on whether the player's
 * gold covers that cost.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Skill_Button : MonoBehaviour {

    public GameObject _object;
    public GameObject[] button;
    public Image image;
    public GameObject mobject;
    public Image[] Sprite;
    public Text[] name;
    public Text[] jieshao;
    public Text[] gold_Text;
    public Text[] lv_text;
    public Text[] weili;
    public Image[] sprite_gold;
    /// <summary>
    /// Holds the current role's three skill ids, refreshed by every InitSkillDate call.
    /// </summary>
    private int[] skillID = new int[3];




    public void OnBeibao()
    {
        // Opening is allowed when Xinshou is true, or when Xinshou_key is 5 or 99.
        if (Player.GetInstance().Xinshou == false && Player.GetInstance().Xinshou_key != 5 && Player.GetInstance().Xinshou_key != 99)
        {
            return;
        }
        InitSkillDate();
        ButtonSetActive(false);
        Vector3 localmove = new Vector3(0, 0, 0);
        // The panel moves to its local origin in 0.5 s, and SetUpdate(true) lets the tween run
        // even when Time.timeScale is 0.
        var m = image.rectTransform.DOLocalMove(localmove, 0.5f).SetEase(Ease.Linear).SetUpdate(true);
        m.onComplete = () => 
        {
                Debug.Log("打开背包移动完毕事件");
                // This callback only runs the Xinshou step when the key is still 5 at the moment
                // the slide finishes.
                if (Player.GetInstance().Xinshou_key == 5)
                {
                    Player.GetInstance().Xinshou_key = 6;
                    GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou5(false);
                    GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou6(true);
                }
         };
        
    }

    public void CloseBeibao()
    {
        if (Player.GetInstance().Xinshou == false && Player.GetInstance().Xinshou_key != 9 && Player.GetInstance().Xinshou_key != 99)
        {
            return;
        }
        // The panel slides 675 units down from its local position, out of view.
        var m = image.transform.DOLocalMoveY(image.transform.localPosition.y - 675f, 0.5F).SetEase(Ease.Linear).SetUpdate(true);
        // The buttons come back only after the slide-out has finished.
        m.onComplete = () => 
        {
            Debug.Log("关闭背包移动完毕事件");
            ButtonSetActive(true);
            if (Player.GetInstance().Xinshou_key == 9)
            {
                Player.GetInstance().Xinshou_key = 99;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou9(false);
                GameObject.Find("UI").GetComponent<BossTishi>().SetBossTishi();
            }
        };

    }



    public void InitSkillDate()
    {
        Player player = Player.GetInstance();
        // Role ids are offset by 1001, so role 1003 uses index 2 in Roledata and in button.
        int roleIndex = player.player_roleID - 1001;

        skillID[0] = player.Roledata[roleIndex].data.role_skillID_1;
        skillID[1] = player.Roledata[roleIndex].data.role_skillID_2;
        skillID[2] = player.Roledata[roleIndex].data.role_skillID_3;
        for (int i = 0; i < 3; i++)
        {
            name[i].text = GetName(skillID[i]);
            jieshao[i].text = GetJieshao(skillID[i]);
            string spritename = "Image/" + GetSpriteName(skillID[i]);
            Sprite[i].overrideSprite = Resources.Load(spritename.Trim(), typeof(Sprite)) as Sprite;
        }
        // Cost is the level times the skill's unit gold. For example, level 4 with a Skillgold of
        // 150 shows 600. An unknown id makes GetGold return 0, so the cost becomes 0.
        gold_Text[0].text = ((player.Roledata[roleIndex].SkillLV_1) * GetGold(skillID[0])).ToString();
        gold_Text[1].text = ((player.Roledata[roleIndex].SkillLV_2) * GetGold(skillID[1])).ToString();
        gold_Text[2].text = ((player.Roledata[roleIndex].SkillLV_3) * GetGold(skillID[2])).ToString();
        lv_text[0].text = "." + player.Roledata[roleIndex].SkillLV_1.ToString();
        lv_text[1].text = "." + player.Roledata[roleIndex].SkillLV_2.ToString();
        lv_text[2].text = "." + player.Roledata[roleIndex].SkillLV_3.ToString();
        
        // Power is the attack value times the skill's coefficient, shown to one decimal place.
        weili[0].text = (player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_1).ToString("F1");
        weili[1].text = (player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_2).ToString("F1");
        weili[2].text = (player.Roledata[roleIndex].data.role_Atk * player.Roledata[roleIndex].data.role_SkillXishu_3).ToString("F1");

        int id = 0;
        int level = 0;
        string str = string.Empty;
        id = player.Roledata[roleIndex].data.role_skillID_1;
        level = player.Roledata[roleIndex].SkillLV_1;
        int value = level * GetGold(id);
        // A cost strictly above the player's gold picks the "-2" sprite; a cost equal to or below
        // it picks the other one. The same check repeats for slots 1 and 2.
        if (value > (player.gold))
        {
            str = "Image/shenjijian-2";
            sprite_gold[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            str = "Image/shenjijian-";
            sprite_gold[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }

        id = player.Roledata[roleIndex].data.role_skillID_2;
        level = player.Roledata[roleIndex].SkillLV_2;
        value = level * GetGold(id);
        if (value > (player.gold))
        {
            str = "Image/shenjijian-2";
            sprite_gold[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            str = "Image/shenjijian-";
            sprite_gold[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }

        id = player.Roledata[roleIndex].data.role_skillID_3;
        level = player.Roledata[roleIndex].SkillLV_3;
        value = level * GetGold(id);
        if (value > (player.gold))
        {
            str = "Image/shenjijian-2";
            sprite_gold[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            str = "Image/shenjijian-";
            sprite_gold[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }

    }



    private int GetGold(int id)
    {
        // Returns the first skilldate entry whose ID matches, or 0 when none does. GetName,
        // GetJieshao and GetSpriteName search the same way and return an empty string when nothing
        // matches.
        int value = 0;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)//15是当前SKILLDATE表的行数，如果更改，必须修改。
        {

            if (player.skilldate[i].ID == id)
            {
                value = player.skilldate[i].Skillgold;
                return value;
            }

        }
        return value;
    }

    private string GetName(int id)
    {
        string name = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)//15是当前SKILLDATE表的行数，如果更改，必须修改。
        {

            if (player.skilldate[i].ID == id)
            {
                name = player.skilldate[i].SkillName;
                return name;
            }

        }
        return name;
    }

    private string GetJieshao(int id)
    {
        string name = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)//15是当前SKILLDATE表的行数，如果更改，必须修改。
        {

            if (player.skilldate[i].ID == id)
            {
                name = player.skilldate[i].SkillJieshao;
                return name;
            }

        }
        return name;
    }

    private string GetSpriteName(int id)
    {
        string SpriteName = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)//15是当前SKILLDATE表的行数，如果更改，必须修改。
        {

            if (player.skilldate[i].ID == id)
            {
                SpriteName = player.skilldate[i].SkillSpriteName;
                return SpriteName;
            }

        }
        return SpriteName;
    }




    private void ButtonSetActive(bool or)
    {
        Player player = Player.GetInstance();
        int roleIndex = player.player_roleID - 1001;
        // This toggles only the current role's button, using the same 1001 offset as
        // InitSkillDate, together with _object.
        button[roleIndex].SetActive(or);
        _object.SetActive(or);
        
    }
   
}
