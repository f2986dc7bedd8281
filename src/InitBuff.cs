/*
 * Prepares the three in-battle item buttons. It clears GameItem, buffID and buffNumber, then
 * copies the non-zero entries of selected into GameItem in order. Each filled slot then shows the
 * owned count, loads its icon from Resources and reads its buff value from itemDate. Empty slots
 * have their button hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class InitBuff : MonoBehaviour
{

    public GameObject[] buffbutton;
    public Text[] itemnum;
    public Image[] sprite;

    void Start()
    {
        Player player = Player.GetInstance();
        for (int i = 0; i < 3; i++)
        {
            player.GameItem[i] = 0;
            player.buffID[i] = 0;
            player.buffNumber[i] = 0;
        }

        for (int i = 0; i < 3; i++)
        {
           // Zero entries are skipped and SetID puts each item in the first free slot, so selected
           // {0, 12, 15} yields GameItem {12, 15, 0}.
           if(player.selected[i]!=0)
           {
               SetID(player.selected[i]);
           }
        }

        for (int i = 0; i < 3; i++)
        {
            if (player.GameItem[i] == 0)
            {
                buffbutton[i].SetActive(false);
            }
            else
            {
                itemnum[i].text = player.FingItemNum(player.GameItem[i]).ToString();
                player.buffNumber[i] = player.FingItemNum(player.GameItem[i]);
                string str = GetSpriteName(player.GameItem[i]);
          
                string url = "Image/Item/" + str;
                // The icon path is Image/Item/ plus the ItemIcon of the matching itemDate entry.
                sprite[i].overrideSprite = Resources.Load(url.Trim(), typeof(Sprite)) as Sprite;

                player.buffID[i] = GetBuffID(player.GameItem[i]);
            }
           
        }
    }
    //通过ID 传入Buff值
    int GetBuffID(int id)
    {
        int value = 0;
        Player player = Player.GetInstance();
        // Scans the first 37 itemDate entries: the last match wins, a missing id gives 0, and a
        // non-numeric Value makes int.Parse throw.
        for (int i = 0 ; i < 37 ; i++)
        {
            if (player.itemDate[i].ID == id)
            {
                value = int.Parse(player.itemDate[i].Value);

            }
        }

        return value;
    }

    string GetSpriteName(int id)
    {

        string value = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 37; i++)
        {
            if (player.itemDate[i].ID == id)
            {
                value = player.itemDate[i].ItemIcon;

            }
        }

        return value;
    
    }

    /// <summary>
    /// Fills the first slot that is still 0; if all three are taken, the id is dropped.
    /// </summary>
    void SetID(int num)
    {
        Player player = Player.GetInstance();
        for(int i = 0 ; i <3 ; i ++)
        {
            if (player.GameItem[i] == 0)
            {

                player.GameItem[i] =num;
                break;
            }
        }
    }

}
