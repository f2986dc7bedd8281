/*
 * Builds a vertical list of 99 level buttons under gen when the scene starts, then scrolls the bar
 * to the current level. For each level it reads the shared Player singleton's guanka entry and
 * picks one of three prefabs. Each button gets the level ID as its label and on its GuanKaButton.
 * Buttons are stacked downward in gen's local space, one fixed step apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitGuanKa : MonoBehaviour
{
    /// <summary>
    /// Prefab choice: tongguan for a cleared level, dangqian for an uncleared level whose suo is
    /// true, and suo for any level whose suo flag is false.
    /// </summary>
    public GameObject dangqian, tongguan, suo;
    public GameObject gen;
    private float positionY;
    private float InfoY;
    public GameObject _object_xinshou,_object_xinshou2;
    public Scrollbar bar;
    // Use this for initialization
    void Start()
    {

        Player player = Player.GetInstance();
        // When Xinshou is false, the tutorial object is shown and SetXinshou1(false) is called on
        // its IsXinshouEvent before the list is built.
        if (!player.Xinshou)
        {
            _object_xinshou.SetActive(true);
            _object_xinshou.GetComponent<IsXinshouEvent>().SetXinshou1(false);
        }
        
        // Top offset in gen's local space; it is lowered before each button is placed, so no
        // button sits exactly here.
        InfoY = 5937;
        

        // Ends as the highest index of an uncleared button that can be clicked, or 0 if there is
        // none; the bar is then set to (98 - i) / 98, so i = 0 gives 1 and i = 98 gives 0.
        int i = 0;
        // player.guanka must hold at least 99 entries, or indexing throws.
        for (int j = 0; j < 99; j++)
        {
            // Level 0 skips the suo check, so it is never shown as locked.
            if (j == 0)
            {
                // The first button sits at 5937 - 80 = 5857.
                InfoY -= 80;
                if (player.guanka[j].tongguan)
                {
                    GameObject info = Instantiate(tongguan, gen.transform.position, gen.transform.rotation) as GameObject;
                    info.transform.SetParent(gen.transform);
                    info.transform.localScale = Vector3.one;
                    info.transform.localPosition = new Vector3(-20, InfoY, 0);
                    info.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[j].ID.ToString();

                    GuanKaButton button = info.GetComponent<GuanKaButton>();
                    button.SetOR(true);
                    button.SetID(player.guanka[j].ID);
                }
                else
                {
                    GameObject info = Instantiate(dangqian, gen.transform.position, gen.transform.rotation) as GameObject;
                    info.transform.SetParent(gen.transform);
                    info.transform.localScale = Vector3.one;
                    info.transform.localPosition = new Vector3(-20, InfoY, 0);
                    info.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[j].ID.ToString();

                    GuanKaButton button = info.GetComponent<GuanKaButton>();
                    button.SetOR(true);
                    button.SetID(player.guanka[j].ID);
                    i = j;
                }

            }
            else
            {
                    // Later buttons step 119.8 apart, so level 1 is at 5737.2.
                    InfoY -= 119.8f;
                if (player.guanka[j].suo)
                {
                    if (player.guanka[j].tongguan)
                    {
                        GameObject info = Instantiate(tongguan, gen.transform.position, gen.transform.rotation) as GameObject;
                        info.transform.SetParent(gen.transform);
                        info.transform.localScale = Vector3.one;
                        info.transform.localPosition = new Vector3(-20, InfoY, 0);
                        info.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[j].ID.ToString();

                        GuanKaButton button = info.GetComponent<GuanKaButton>();
                        button.SetOR(true);
                        button.SetID(player.guanka[j].ID);
                    }
                    else
                    {
                        GameObject info = Instantiate(dangqian, gen.transform.position, gen.transform.rotation) as GameObject;
                        info.transform.SetParent(gen.transform);
                        info.transform.localScale = Vector3.one;
                        info.transform.localPosition = new Vector3(-20, InfoY, 0);
                        info.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[j].ID.ToString();

                        GuanKaButton button = info.GetComponent<GuanKaButton>();
                        button.SetOR(true);
                        button.SetID(player.guanka[j].ID);
                        i = j;
                    }

                }
                else
                {
                    GameObject info = Instantiate(suo, gen.transform.position, gen.transform.rotation) as GameObject;
                    info.transform.SetParent(gen.transform);
                    info.transform.localScale = Vector3.one;
                    info.transform.localPosition = new Vector3(-20, InfoY, 0);
                    info.transform.Find("GuankaNumber").GetComponent<Text>().text = player.guanka[j].ID.ToString();

                    GuanKaButton button = info.GetComponent<GuanKaButton>();
                    // Locked buttons still get their ID, but SetOR is passed false.
                    button.SetOR(false);
                    button.SetID(player.guanka[j].ID);
                }
            }
        }

        //最大值为1，因为计算当前位置时为i/98，
        //若最大值为0.99f,则此时i需要赋值为97，表面上看似正确，但实际上当前位置无法到底，当前遮罩能显示所有按钮，但bar显示不完全
        bar.value = (98 - i)/98f;
    }

}
