/*
 * Shows the three battle item slots stored in Player.selected and lets the player clear or fill
 * each one. Start looks up the package panel and registers itself as its pChoiceItem, then caches
 * the grid and the ItemDateTiShi detail panel on the grid's parent. ItemDateTiShi later writes the
 * chosen ID into selected[choice] and calls UpdateImage through that reference. Clicking an empty
 * slot records its index in Player.choice, sets isBattle so the grid lists only fighting items,
 * and opens the panel; CloseBeiBao leaves that mode and redraws. Each open or close also points
 * AchievementStatic's effect and success at this screen's first or second entry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class ChoiceItem: MonoBehaviour
{
    public GridItem grid;
    public  Image[] image;
    public  Text[] text;
    public  Image[] bg;
    /// <summary>
    /// Assigned only when Start finds the package panel; the click handlers use it only under the
    /// same non-null check.
    /// </summary>
    private ItemDateTiShi itemDateTiShi;
    public GameObject beiBao;
    public GameObject[] effect;
    public GameObject[] success;
    void Start()
    {
        PDPackagePanel packagePanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
        if (packagePanel != null)
        {
            grid =packagePanel.pGridItem;
            itemDateTiShi =grid.gameObject.transform.parent.GetComponent<ItemDateTiShi>();
            packagePanel.pChoiceItem = this;
        }
        UpdateImage();
        // Index 0 of effect and success belongs to the slot view. Effect switches to index 1 while
        // the package panel is open, and CloseBeiBao switches back.
        AchievementStatic.instance.effect = effect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
    }
    //更新图片（道具图片）
    public void UpdateImage()
    {
        // Assumes selected, bg and text have at least as many entries as image. A slot whose ID
        // matches no entry in itemDate keeps its image shown but leaves bg, sprite and count as
        // they were.
        for (int i = 0; i < image.Length; i++)
        {
            if (Player.GetInstance().selected[i] != 0)
            {
                image[i].gameObject.SetActive(true);
                for (int n = 0; n < Player.GetInstance().itemDate.Length; n++)
                {
                    if (Player.GetInstance().itemDate[n].ID == Player.GetInstance().selected[i])
                    {
                        string iconName = "Image/Item/" + Player.GetInstance().itemDate[n].ItemIcon;
                        bg[i].gameObject.SetActive(true);
                        image[i].sprite = Resources.Load(iconName.Trim(), typeof(Sprite)) as Sprite;
                        text[i].gameObject.SetActive(true);
                        // The number shown is the player's current total for that ID, so it is
                        // refreshed each time UpdateImage runs.
                        text[i].text = Player.GetInstance().FingItemNum(Player.GetInstance().itemDate[n].ID).ToString();
                        break;
                    }
                }
            }
            else
            {
                bg[i].gameObject.SetActive(false);
                image[i].gameObject.SetActive(false);
                text[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clicking a filled slot only empties it by setting the ID to 0; clicking an empty one starts
    /// choosing an item. OnClick2 and OnClick3 do the same for indices 1 and 2.
    /// </summary>
    public void OnClick1()
    {
        if (Player.GetInstance().selected[0] != 0)
        {
            Player.GetInstance().selected[0] = 0;
            UpdateImage();
        }
        else
        {
            // choice tells ItemDateTiShi.OnClickUseButton which selected entry to fill; isBattle
            // makes GridItem.UpdateShow list only fighting items that are not already selected.
            Player.GetInstance().choice = 0;
            Player.GetInstance().isBattle = true;
            PDPackagePanel packagePanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
            if (packagePanel != null)
            {
                // Resets the detail panel so no earlier item's name or use button is left showing
                // when the panel opens.
                itemDateTiShi.Clear();
                packagePanel.Show();
            }
            Effect();
        }
    }
    public void OnClick2()
    {
        if (Player.GetInstance().selected[1] != 0)
        {
            Player.GetInstance().selected[1] = 0;
            UpdateImage();
        }
        else
        {
            Player.GetInstance().choice = 1;
            Player.GetInstance().isBattle = true;
            PDPackagePanel packagePanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
            if (packagePanel != null)
            {
                itemDateTiShi.Clear();
                packagePanel.Show();
            }
            Effect();
        }
    }
    public void OnClick3()
    {
        if (Player.GetInstance().selected[2] != 0)
        {
            Player.GetInstance().selected[2] = 0;
            UpdateImage();
        }
        else
        {
            Player.GetInstance().choice = 2;
            Player.GetInstance().isBattle = true;
            PDPackagePanel packagePanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
            if (packagePanel != null)
            {
                itemDateTiShi.Clear();
                packagePanel.Show();
            }
            Effect();
        }
    }
    void Effect()
    {
        AchievementStatic.instance.effect = effect[1];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[1];
        AchievementStatic.instance.success.SetActive(false);
    }

    /// <summary>
    /// Called when the panel closes; clearing isBattle returns the grid and the detail panel to the
    /// normal inventory rules before the slots are redrawn.
    /// </summary>
    public void CloseBeiBao()
    {
        AchievementStatic.instance.effect = effect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
        Player.GetInstance().isBattle = false;
        UpdateImage();
    }
}
