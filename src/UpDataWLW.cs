/*
 * Fills the role detail panel for one role ID. It shows the portrait, stats, level label and
 * experience bar, and switches between the locked, unlocked and deployed button states. Awake
 * collects the five scene models and copies widget references from the panel that UIManager
 * creates. InitWLWData reads Player's role records and drives InitMoxing, GetLvName and SetTiao.
 * Several steps turn a role ID into an array slot by subtracting 1001, which assumes IDs 1001–1005
 * line up with slots 0–4.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UpDataWLW : MonoBehaviour {

    public Image name;
    public Text roleName;
    public Text Atk;
    public Text Armor;
    public Text Hp;
    public Text RoleLv;
    public Text RolelvName;
    public Image RoleExpTiao;
    public GameObject jingyan;
    public GameObject JieSuo_string;
    public Text JiesuoText_string;
    public GameObject JieSuoButton;
    public Text JieSuoGold;
    public GameObject YichuzhanObject;
    public GameObject ChuZhanButton;

    public GameObject [] role;
    public GameObject[] skillbutton;

    public GameObject libao_shengji;

    private UpDataWLW()
    {
    }

    /// <summary>
    /// The lock object guards the lazy lookup in Instance.
    /// </summary>
    private static System.Object mLock = new System.Object();
    // 字段
    private static UpDataWLW mInstance = null;
    /// <summary>
    /// On first access, the component is found on the object tagged "InitUI" and cached. Later
    /// calls return the cached reference.
    /// </summary>
    public static UpDataWLW Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    //在场景中查找该Instance挂载对象
                    mInstance = GameObject.FindGameObjectWithTag("InitUI").GetComponent<UpDataWLW>();
                }

                return mInstance;
            }
        }
    }

    private void Awake()
    {
        // Clearing the array first means the scene lookup below always runs and replaces any
        // references set in the inspector.
        role = null;
        if (role == null)
        {
            role = new GameObject[5];
            for (int i =0; i < role.Length; i ++)
            {
                // The paths run from "scene/Roles/W1001" to "W1005", so slot i holds the model for
                // role 1001+i.
                role[i] = GameObject.Find(string.Format("scene/Roles/W100{0}", (i+1))).gameObject;
            }
        }

        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        // The widget fields are replaced only when the panel is created. Otherwise the inspector
        // values stay in place.
        if(panel != null)
        {
            name = panel.pNameImg;
            roleName = panel.pRoleNameText;      //名字
            Atk = panel.pPowerText;              //攻击力
            Armor = panel.pArmorText;            //护甲
            Hp = panel.pHpText;                  //HP
            RoleLv = panel.pRoleLvText;          //等级值
            RolelvName = panel.pRoleLvNameText;  //等级名字
            RoleExpTiao = panel.pRoleExpImg;     //解锁进度条
            jingyan = panel.pExpObject;          //已解锁物体
            JieSuo_string = panel.pUnlockString; //未解锁时text的父物体
            JiesuoText_string = panel.pUnlockText; //解锁消耗的text
            JieSuoButton = panel.pUnlockBtn;          //解锁按钮
            JieSuoGold = panel.pUnlockGold;          //解锁按钮上的消耗
            YichuzhanObject = panel.pYichuzhanObject;    //已出战
            ChuZhanButton = panel.pChuZhanObject;         //出战按钮
            skillbutton = panel.pRoleSkills;        //技能图标
            libao_shengji = panel.pBtnUpLevel;  //升级按钮
        }

    }

    public void InitWLWData(int roleID)
    {
        Player playerdata = Player.GetInstance();
        Role_Info roledata = new Role_Info();
        // If no record matches roleID, roledata stays a fresh Role_Info and index stays 0. Level
        // and lock state then come from the first record.
        int index = 0;
        for (int i = 0; i < playerdata.Roledata.Length; i++ )
        {
            if(playerdata.Roledata[i].data.role_id == roleID)
            {
                roledata = playerdata.Roledata[i].data;
                index = i;
                break;
            }
        }

        // The portrait is loaded as a Sprite from Resources, for example "Image/1003".
        string url = "Image/" + roleID;
        name.overrideSprite = Resources.Load(url.Trim(), typeof(Sprite)) as Sprite;
        InitMoxing(roleID);
        roleName.text = roledata.role_name;
        Atk.text = roledata.role_Atk.ToString();
        Armor.text = roledata.role_Armor.ToString();
        Hp.text = roledata.role_hp.ToString();
        RoleLv.text = playerdata.Roledata[index].Role_lv.ToString();
        RolelvName.text = GetLvName(roleID);
        // Role_suo true means the role is unlocked. The deploy controls then depend on whether
        // this is the player's current role.
        if (playerdata.Roledata[index].Role_suo == true)
        {
            if (playerdata.player_roleID == roleID)
            {
                YichuzhanObject.SetActive(true);
                ChuZhanButton.SetActive(false);
            }
            else
            {
                YichuzhanObject.SetActive(false);
                ChuZhanButton.SetActive(true);
            }
            JieSuoButton.SetActive(false);
            jingyan.SetActive(true);
            // At level 100 or above the level-up button is hidden.
            if (playerdata.Roledata[index].Role_lv >= 100)
            {
                libao_shengji.SetActive(false);
            }
            else
            {
                libao_shengji.SetActive(true);
            }
            SetTiao(roleID);
            
        }
        else if (playerdata.Roledata[index].Role_suo == false)
        {
            YichuzhanObject.SetActive(false);
            ChuZhanButton.SetActive(false);
            JieSuoButton.SetActive(true);
            jingyan.SetActive(false);
            libao_shengji.SetActive(false);

            // A locked role shows only the unlock button, labelled with its gold cost.
            JieSuoGold.text = roledata.role_gold.ToString();
        }
    }

    private void SetTiao(int id)
    {
        Player py = Player.GetInstance();
        // The index here comes from the ID, not from the search in InitWLWData.
        int index = id - 1001;
        int maxexp = py.GetWLWexp(py.Roledata[index].Role_lv + 1);
        // The cast avoids integer division. For example, 50 exp toward a 200 threshold for the
        // next level gives a fill of 0.25.
        RoleExpTiao.fillAmount = (float)py.Roledata[index].Role_exp / maxexp;
    }

    public void InitMoxing(int id)
    {
        int slot = id - 1001;
        // Exactly one model and its skill icon row stay active. An ID outside 1001–1005 hides all
        // of them.
        for (int i = 0; i < role.Length; i ++ )
        {
            if (slot == i)
            {
                role[i].SetActive(true);
                skillbutton[i].SetActive(true);
            }
            else
            {
                role[i].SetActive(false);
                skillbutton[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each of IDs 1001–1004 has a fixed label. Any other ID falls to the last label.
    /// </summary>
    private string GetLvName(int id)
    {
        string lvName = string.Empty;
        if (id == 1001)
        {
            lvName = "猪猪侠等级:";
        }
        else if (id == 1002)
        {
            lvName = "超人强等级:";
        }
        else if (id == 1003)
        {
            lvName = "菲菲等级:";
        }
        else if (id == 1004)
        {
            lvName = "波比等级:";
        }
        else
        {
            lvName = "小呆呆等级:";
        }

        return lvName;
    }



}
