/*
 * Switches the main screen between its overview and the achievement, bag and shop panels. Each
 * Open method hides the shared overview objects, shows its panel and refreshes it; each Close
 * method reverses that. Every switch also points AchievementStatic's effect and success at the
 * entry for the screen now visible. Index 0 is the overview, 1 achievements, 2 the bag and 3 the
 * shop, so both arrays need at least four entries.
 */
using UnityEngine;

public class OnClickButton: MonoBehaviour
{
    public GameObject achievementItemGameObject;
     public GameObject achievementItem;
    public AchievementSet achievementSet;
    public  GameObject beiBao;
    public  GridItem grid;
    public  GameObject Shop;
    public  ShopStore shopStore;
    public  GameObject button;
    public GameObject[] achievementEffect;
    public GameObject[] success;
    public GameObject gameUI;
    private OnClickButton() { }
    private static object mLock = new object();
    private static OnClickButton mInstance = null;
    /// <summary>
    /// Found once by the tag GameObject and then cached; the lock guards only this lazy lookup.
    /// </summary>
    public static OnClickButton Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = GameObject.FindGameObjectWithTag("GameObject").GetComponent<OnClickButton>();
                }
                return mInstance;
            }
        }
    }
    void Start()
    {
        // Starts with the overview's effect and success objects, both hidden.
        AchievementStatic.instance.effect = achievementEffect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
        achievementSet.StartUpdate();
    }

    public void OpenAhievement()
    {
        achievementItemGameObject.SetActive(false);
        achievementItem.SetActive(true);
        button.SetActive(false);
        gameUI.SetActive(false);
        achievementSet.SetAchievement();
        AchievementStatic.instance.effect = achievementEffect[1];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[1];
        AchievementStatic.instance.success.SetActive(false);
    }

    public void CloseAhievement()
    {
        achievementItem.SetActive(false);
        achievementItemGameObject.SetActive(true);
        button.SetActive(true);
        gameUI.SetActive(true);
        AchievementStatic.instance.effect = achievementEffect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
    }

    public void OpenBeiBao()
    {
        Player.GetInstance().isBattle = false;//如果是在战场上打开背包则Player.GetInstance().isBattle会=true，要记得赋false
        achievementItemGameObject.SetActive(false);
        beiBao.SetActive(true);
        button.SetActive(false);
        gameUI.SetActive(false);
        // The grid is filled before item[0] is clicked, so the detail panel opens on the first
        // slot, or stays blank if that slot is empty.
        grid.UpdateShow();
        grid.item[0].OnClick();
        AchievementStatic.instance.effect = achievementEffect[2];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[2];
        AchievementStatic.instance.success.SetActive(false);
    }

    public void CloseBeiBao()
    {
        beiBao.SetActive(false);
        achievementItemGameObject.SetActive(true);
        button.SetActive(true);
        gameUI.SetActive(true);
        AchievementStatic.instance.effect = achievementEffect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
    }

    public void OpenShop()
    {
        achievementItemGameObject.SetActive(false);
        Shop.SetActive(true);
        button.SetActive(false);
        gameUI.SetActive(false);
        // Refreshes the shop's contents each time the shop opens.
        shopStore.SetItemInfo();
        AchievementStatic.instance.effect = achievementEffect[3];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[3];
        AchievementStatic.instance.success.SetActive(false);
    }
    
    public void CloseShop()
    {
        Shop.SetActive(false);
        achievementItemGameObject.SetActive(true);
        button.SetActive(true);
        gameUI.SetActive(true);
        AchievementStatic.instance.effect = achievementEffect[0];
        AchievementStatic.instance.effect.SetActive(false);
        AchievementStatic.instance.success = success[0];
        AchievementStatic.instance.success.SetActive(false);
    }
}
