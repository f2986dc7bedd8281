/*
 * Builds the three-level progress strip around the player's current level. Start finds the last
 * unlocked level and picks one of three panels, depending on whether that level is the first, the
 * last or a middle one. It then fills three number labels and two rows of sprites for the level
 * and its neighbours. Start also spawns one copy of each of five role prefabs under the chosen
 * panel and shows only the copy matching the player's role ID. Info redraws the same strip for any
 * level ID by re-parenting those copies, so Start must run before Info, SetGuanka or SetScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitGuanKaRole : MonoBehaviour {

    /// <summary>
    /// Prefabs indexed by player_roleID minus 1001; Start and Info index slots 0 to 4, so at least
    /// five entries are needed.
    /// </summary>
    public GameObject[] roles;
    /// <summary>
    /// The xia panel is used for level 1, shang for level 99 and zhong otherwise; Info hides all
    /// three before activating one.
    /// </summary>
    public GameObject shang, zhong, xia;
    /// <summary>
    /// Three labels showing a window of three consecutive level numbers; where the current level
    /// sits in the window depends on the panel.
    /// </summary>
    public Text[] GuankaNumber;
    public UpDataWLW wlw;
    /// <summary>
    /// Five role copies created once in Start and reused by Info and SetScale.
    /// </summary>
    GameObject[] mrole;
    /// <summary>
    /// Each slot gets the sprite at Image/GuanKa/ plus the level name for its level in the window.
    /// </summary>
    public Image[] tiao;
    /// <summary>
    /// Same as tiao but with the name suffixed by _1.
    /// </summary>
    public Image[] paizi;

    void Start()
    {
        Player player = Player.GetInstance();
        mrole = new GameObject[5];

        // Maps role IDs 1001 to 1005 onto indices 0 to 4; for example, 1003 gives 2. Any other ID
        // leaves every copy hidden at the end of Start.
        int role = player.player_roleID - 1001;
        int id = 0;
        // GengHuanID starts equal to the current role; LiBaoLV later reloads WLW data from this
        // field.
        player.GengHuanID = player.player_roleID;
        wlw.InitWLWData(player.player_roleID);
        // Keeps the ID of the last of the 99 entries whose suo flag is set; if no entry is
        // flagged, id stays 0.
        for (int j = 0; j < 99; j++)
        {
            if (player.guanka[j].suo)
            {
                id = player.guanka[j].ID;
            }
        }

        // With Xinshou false the window is forced to level 1, and that value is stored as
        // UpGuankaID; otherwise the scanned id is stored.
        if (player.Xinshou == false)
        {
            id = 1;
            player.UpGuankaID = 1;
        }
        else
        {
            player.UpGuankaID = id;
        }

        string str = string.Empty;
        string str2 = string.Empty;
        // The branch keeps the window inside 1 to 99: level 1 shows 1, 2, 3; level 99 shows 97,
        // 98, 99; level 40 shows 39, 40, 41. An id of 0 from the scan takes the middle branch.
        if (id == 1)
        {
            xia.SetActive(true);
            for (int a = 0; a < 5; a++)
            {
                // Each copy is spawned at the panel's world position and then parented. SetParent
                // keeps that world position, and setting the scale of 120 afterwards makes it
                // relative to the panel.
                mrole[a] = Instantiate(roles[a], xia.transform.position, xia.transform.rotation) as GameObject;
                mrole[a].transform.SetParent(xia.transform);
                mrole[a].transform.localScale = new Vector3(120, 120, 120);

            }
            GuankaNumber[0].text = ((id).ToString());
            GuankaNumber[1].text = ((id+1).ToString());
            GuankaNumber[2].text = ((id + 2).ToString());
            // Trim removes whitespace around the built path. If no resource is found at that path,
            // Load returns null and the cast leaves the override sprite null.
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id+1) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id + 2) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 1);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 2);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else if (id == 99)
        {
            shang.SetActive(true);
            for (int a = 0; a < 5; a++)
            {
                mrole[a] = Instantiate(roles[a], shang.transform.position, shang.transform.rotation) as GameObject;
                mrole[a].transform.SetParent(shang.transform);
                mrole[a].transform.localScale = new Vector3(120, 120, 120);

            }
            GuankaNumber[0].text = ((id - 2).ToString());
            GuankaNumber[1].text = ((id - 1).ToString());
            GuankaNumber[2].text = ((id).ToString());
            str2 = "Image/GuanKa/" + GetNames(id-2) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 2);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 1);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            zhong.SetActive(true);
            for (int a = 0; a < 5; a++)
            {
                mrole[a] = Instantiate(roles[a], zhong.transform.position, zhong.transform.rotation) as GameObject;
                mrole[a].transform.SetParent(zhong.transform);
                mrole[a].transform.localScale = new Vector3(120, 120, 120);

            }
            GuankaNumber[0].text = ((id - 1).ToString());
            GuankaNumber[1].text = ((id).ToString());
            GuankaNumber[2].text = ((id + 1).ToString());
            str2 = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id + 1) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 1);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 1);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }

        // The copies that are not shown stay spawned but inactive, so Info can reuse them instead
        // of instantiating again.
        for (int j = 0; j < 5; j++)
        {
            if (j == role)
            {
                mrole[j].SetActive(true);
            }
            else
            {
                mrole[j].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Redraws the strip for the stored UpGuankaID, such as the value LevelSelectScrollView writes
    /// when a level is clicked.
    /// </summary>
    public void SetGuanka()
    {
       
        Info(Player.GetInstance().UpGuankaID);
    }
    /// <summary>
    /// Uses the same window rules as Start, but moves the existing copies instead of spawning new
    /// ones. The role index is re-read from the player, so a role change since Start is reflected.
    /// </summary>
    public void Info(int id)
    {
        shang.SetActive(false);
        zhong.SetActive(false);
        xia.SetActive(false);
        string str = string.Empty;
        string str2 = string.Empty;
        if (id == 1)
        {
            xia.SetActive(true);
            for (int j = 0; j < 5; j++)
            {
                // Re-parented copies are placed at the panel's origin with identity rotation.
                // Scale is reset to 120 because SetParent preserves world scale, which would
                // otherwise change the local scale.
                mrole[j].transform.SetParent(xia.transform);
                mrole[j].transform.localPosition = Vector3.zero;
                mrole[j].transform.localRotation = Quaternion.identity;
                mrole[j].transform.localScale = new Vector3(120, 120, 120);
            }
            GuankaNumber[0].text = ((id).ToString());
            GuankaNumber[1].text = ((id + 1).ToString());
            GuankaNumber[2].text = ((id + 2).ToString());
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id + 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id + 2) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 1);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 2);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else if (id == 99)
        {
            shang.SetActive(true);
            for (int j = 0; j < 5; j++)
            {
                mrole[j].transform.SetParent(shang.transform);
                mrole[j].transform.localScale = new Vector3(120, 120, 120);
                mrole[j].transform.localPosition = Vector3.zero;
                mrole[j].transform.localRotation = Quaternion.identity;
            }
            GuankaNumber[0].text = ((id - 2).ToString());
            GuankaNumber[1].text = ((id - 1).ToString());
            GuankaNumber[2].text = ((id).ToString());
            str2 = "Image/GuanKa/" + GetNames(id - 2) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 2);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 1);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            zhong.SetActive(true);
            for (int j = 0; j < 5; j++)
            {
                mrole[j].transform.SetParent(zhong.transform);
                mrole[j].transform.localScale = new Vector3(120, 120, 120);
                mrole[j].transform.localPosition = Vector3.zero;
                mrole[j].transform.localRotation = Quaternion.identity;
            }
            GuankaNumber[0].text = ((id - 1).ToString());
            GuankaNumber[1].text = ((id).ToString());
            GuankaNumber[2].text = ((id + 1).ToString());
            str2 = "Image/GuanKa/" + GetNames(id - 1) + "_1";
            paizi[0].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id) + "_1";
            paizi[1].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str2 = "Image/GuanKa/" + GetNames(id + 1) + "_1";
            paizi[2].overrideSprite = Resources.Load(str2.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id - 1);
            tiao[0].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id);
            tiao[1].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;
            str = "Image/GuanKa/" + GetNames(id + 1);
            tiao[2].overrideSprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;

        }
        int role = Player.GetInstance().player_roleID - 1001;
        for (int j = 0; j < 5; j++)
        {
            if (j == role)
            {
                mrole[j].SetActive(true);
            }
            else
            {
                mrole[j].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Scans all 99 level-data entries and returns the name of the last entry whose id matches; an
    /// unmatched id returns an empty string.
    /// </summary>
    string GetNames(int id)
    {
        string names = string.Empty;
        Player player = Player.GetInstance();
        for (int j = 0; j < 99; j++)
        {
            if (player.guankadate[j].id == id)
            {
                names = player.guankadate[j].guankaName;
            }
        }
        return names;
    }
    /// <summary>
    /// Hides all five copies without changing the panel; Info shows the matching one again.
    /// </summary>
    public void SetScale()
    {
        for (int j = 0; j < 5; j++)
        {
            mrole[j].SetActive(false);
        }
    }
}
