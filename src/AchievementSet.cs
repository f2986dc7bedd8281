/*
 * Builds the achievement screen from Player data and handles reward claims. StartUpdate must run
 * first: it fetches the Player, hides the fighting, grow-up and pass-through panels, creates one
 * row per achievementDate entry in the grid for its leafType, and sizes each grid. SetAchievement
 * then walks achievementDate, achievementSaveInfo and the created rows by the same index. It
 * reorders the rows by state, works out the progress text and fills each row. OnClickButton
 * receives an AchievementItem's claim, marks it as state 3, grants the reward, refreshes the
 * counter text and shows a popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AchievementNamespace;
//成就界面
//完成未领取的条目放在最上面，已领取的条目放在最下面
// 每次从静态类获取角色的每个属性数据
/// <summary>
/// 成就集合界面
/// </summary>
public class AchievementSet : MonoBehaviour {

    public GameObject prefab;
    public GameObject otherGrid;//存放其他成就的表
    public GameObject fightingGrid;//存放战斗成就的表
    public GameObject growUpGrid;//存放成长成就的表
    public GameObject passThroughGrid;//存放通行成就的表

    public PremptLerp premptLerp;//点击成就弹出感叹的对象

    public Text text;//总数

    private Player player;//玩家数据
    
    private AchievementItem[] achievementItem;//子物体
    
    private int otherCount = 0;//记录添加的条数
    private int fightingCount = 0;
    private int growUpCount = 0;
    private int passThroughCount = 0;


    public void StartUpdate()
    {
        player = Player.GetInstance();

        // Only the panel that holds otherGrid stays active after setup.
        fightingGrid.transform.parent.gameObject.SetActive(false);
        growUpGrid.transform.parent.gameObject.SetActive(false);
        passThroughGrid.transform.parent.gameObject.SetActive(false);
        //实例化Prefab
        InstantiateAchievementGameObject();
    }

    //实例化所有的条目，存放在AchievementItem里
    private void InstantiateAchievementGameObject()
    {
        // The rows line up with achievementDate, so index i here is the same entry as
        // achievementDate[i] and achievementSaveInfo[i] in SetAchievement.
        achievementItem = new AchievementItem[player.achievementDate.Length];
        for (int i = 0; i < player.achievementDate.Length; i++)
        {
            GameObject item = Instantiate(prefab);
            // A leafType that no case handles leaves the row without a grid parent, but the row is
            // still stored at index i.
            switch(player.achievementDate[i].leafType)
            {
                case LeafType.Other:
                    otherCount++;
                    item.transform.SetParent(otherGrid.transform);
                    break;
                case LeafType.Fighting:
                    fightingCount++;
                    item.transform.SetParent(fightingGrid.transform);
                    break;
                case LeafType.GrowUp:
                    growUpCount++;
                    item.transform.SetParent(growUpGrid.transform);
                    break;
                case LeafType.PassThrough:
                    passThroughCount++;
                    item.transform.SetParent(passThroughGrid.transform);
                    break;
                default:
                    break;
            }
            // SetParent keeps the world transform by default, so the local scale and position are
            // reset afterwards to sit cleanly inside the grid.
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            achievementItem[i] = item.GetComponent<AchievementItem>();
            
        }
        // Each grid is 720 wide and 180 tall per row in it. For example, 4 Other entries make
        // otherGrid 720 by 720, and a grid with no rows gets height 0.
        otherGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, otherCount * 180);
        fightingGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, fightingCount * 180);
        growUpGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, growUpCount * 180);
        passThroughGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, passThroughCount * 180);
    }

    public void SetAchievement()
    {
        for (int i = 0; i < player.achievementDate.Length; i++)
        {
            // State 2 rows move to the top and state 3 rows move to the bottom. Because the rows
            // are handled in index order, a later state 2 row ends up above an earlier one.
            switch (player.achievementSaveInfo[i].isComplete)
            {
                case 1:
                    break;
                case 2:
                    achievementItem[i].gameObject.transform.SetAsFirstSibling();
                    break;
                case 3:
                    achievementItem[i].gameObject.transform.SetAsLastSibling();
                    break;
                default:
                    break;
            }
            int achievementId = player.achievementDate[i].id;
            string spriteName = null;
            int rewardItem = player.achievementDate[i].rewardItem;
            int rewardNum = player.achievementDate[i].rewardNum;
            // The loop has no break, so the last itemDate entry with a matching ID supplies the
            // icon. If nothing matches, spriteName stays null and SetItem loads the bare folder
            // path.
            for (int j = 0; j < player.itemDate.Length; j++)
            {
                if (player.itemDate[j].ID == player.achievementDate[i].rewardItem)
                {
                    spriteName = player.itemDate[j].ItemIcon;
                }
            }
            string name = player.achievementDate[i].des;
            // This is the default fill and text. For example, completeNum 30 against number 100
            // gives 0.3 and "30/100". A number of 0 makes the float division give infinity or NaN
            // rather than throwing.
            float progressBar = (float)player.achievementSaveInfo[i].completeNum / (float)player.achievementDate[i].number;
            string progressBarText = player.achievementSaveInfo[i].completeNum.ToString() + "/" + player.achievementDate[i].number.ToString();
            switch (player.achievementDate[i].achievementType)
            {
                case AchievementType.KillMonsterNum:
                    break;
                case AchievementType.SkillLevel:
                    break;
                case AchievementType.SingleBattleItemUseNum:
                    break;
                // Role unlocks are shown as done or not done: state 1 shows an empty bar and
                // "0/1", and any other state shows a full bar and "1/1". Checkpoint below follows
                // the same rule.
                case AchievementType.UnlockRole:
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progressBar = 0f;
                        progressBarText = "0/1";
                    }
                    else
                    {
                        progressBar = 1f;
                        progressBarText = "1/1";
                    }
                    break;
                case AchievementType.RoleLevel:
          
                    break;
                case AchievementType.PlayerLevel:
                
                    break;
                case AchievementType.Checkpoint:
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progressBar = 0f;
                        progressBarText = "0/1";
                    }
                    else
                    {
                        progressBar = 1f;
                        progressBarText = "1/1";
                    }
                    break;
                case AchievementType.GetGoldNum:
                    // The bar keeps the raw ratio, and only the text becomes a percentage to one
                    // decimal. For example, 1234 of 5000 gives 0.2468 and the text "24.7/100%".
                    float bar =(float)player.achievementSaveInfo[i].completeNum / (float)player.achievementDate[i].number;
                    progressBarText = (bar * 100f).ToString("f1") + "/" +100 +"%";
                    break;
                case AchievementType.OnlineTimeLength:
                    // Only state 1 shows the real count. Any other state shows the target over
                    // itself, such as "60/60", while the bar keeps the raw ratio.
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progressBarText = player.achievementSaveInfo[i].completeNum.ToString() + "/" + player.achievementDate[i].number.ToString();
                    }
                    else
                    {
                        progressBarText = player.achievementDate[i].number.ToString() + "/" + player.achievementDate[i].number.ToString();
                    }
                    break;
                case AchievementType.LoginDays:
                    break;
                default:
                    break;
            }
            int gamestate = player.achievementSaveInfo[i].isComplete;
           
            achievementItem[i].SetItem(achievementId, rewardItem, rewardNum, spriteName, name, progressBar, progressBarText, gamestate);
        }
        // The counter shows player.zuan, the same value OnClickButton writes after a claim.
        text.text = player.zuan.ToString();
    }

    public void OnClickButton(object[] objectArray)
    {
        // The order must match AchievementItem.OnClick: id, reward item id, then count. Each
        // element must be a boxed int or the cast throws.
        int achievementId = (int)objectArray[0];
        int rewardItemId = (int)objectArray[1];
        int num = (int)objectArray[2];
        
        //设置成就状态
        player.Load();
        player.AchievementStateSet(achievementId, 3);
       
        player.Save();
        //添加的为钻石
        if (rewardItemId == 500003)
        {
            player.AddZuan(num);
        }
        //添加的为金币
        else if (rewardItemId == 500002)
        {
            player.Load();
            player.AddGold(num);
            player.Save();
            player.ChengjiuGold(num);
        }
        else
        {
            player.AddItem(rewardItemId, num);
        }
        string name = null;
        // The popup text uses the last itemDate entry whose ID matches. If none matches, name
        // stays null and is passed to premptLerp as it is.
        for (int i = 0; i < player.itemDate.Length; i++)
        {
            if (player.itemDate[i].ID == rewardItemId)
            {
                name = string.Format("获得{0}个{1}", num, player.itemDate[i].ItemName);
            }
        }
        text.text = player.zuan.ToString();
        premptLerp.IsLerp(name);
    }

	public void OnClick()
	{
		SceneManager.LoadScene("MainUI");
	}
}
