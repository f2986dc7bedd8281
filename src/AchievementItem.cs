/*
 * Shows one achievement row and sends its claim click to the AchievementSet three parents up.
 * SetItem stores the achievement id, reward item id and reward count, then fills the icon, count,
 * name, progress bar and state marker. OnClick sends those three stored values to the set, moves
 * the row to the bottom and switches it to state 3.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就界面上的条目
/// </summary>
public class AchievementItem : MonoBehaviour 
{
    public Image image;//图片
    public Text name;//名称
    public Image progressBar;//进度
    public Text progressBarText;//进度
    /// <summary>
    /// State n turns on element n-1 and turns off every other element. For example, state 1 shows
    /// only element 0. A state outside 1..Length leaves all of them off.
    /// </summary>
    public GameObject[] gamestate;//对应状态1，2，3，分别代表 未完成，
    //完成未领取（置顶），已领取（置底）
    public Text numText;//得到的的个数

    //点击以后发出的数据
    //成就的索引
    private int achievementId;
    //奖励物品的ID
    private int rewardItemId;
    //数量
    private int num;
    private AchievementSet achievementSet;

    
    void Start()
    {
        // The AchievementSet must sit on the great-grandparent of this row. OnClick looks it up
        // again if the field is still null when the click arrives.
        achievementSet = transform.parent.parent.parent.GetComponent<AchievementSet>();
    }
    /// <summary>
    /// 设置icon，数量，名称，进度，状态
    /// 1为未完成，2为可以领取，3为已领取
    /// </summary>
   public void SetItem(int achievementId,int rewardItemId,int num,string imageName,string name,float progressBar,string  progressBarText,int gamestate)
   {
        this.achievementId = achievementId;
        this.rewardItemId = rewardItemId;
        this.num = num;
        string str1 = "Image/Item/" + imageName;
        // The path is trimmed before loading. If no Sprite asset matches, the cast gives null and
        // the image is left with no sprite.
        image.sprite = Resources.Load(str1.Trim(), typeof(Sprite)) as Sprite;
        // Counts of 10000 or more are shown in 万 units using integer division, so the remainder is
        // dropped. For example, 25000 becomes "2万" and 9999 stays "9999".
        if (num >= 10000)
        {
            str1 = (num / 10000).ToString() + "万";
        }
        else
        {
            str1 = num.ToString();
        }
        numText.text = str1;
        this.name.text = name;
        this.progressBar.fillAmount = progressBar;
        this.progressBarText.text = progressBarText;
        // The loop counts from 1 to Length so that the state number can be compared directly, and
        // index i-1 is used for the array.
        for (int i = 1; i < (this.gamestate.Length + 1); i++)
        {
            if (i == gamestate)
            {
                this.gamestate[i - 1].SetActive(true);
            }
            else
            {
                this.gamestate[i - 1].SetActive(false);
            }
        }
   }
    /// <summary>
    /// 发送完成成就
    /// </summary>
    public void OnClick()
    {
        object[] objectArray = new object[3];
        objectArray[0] = achievementId;
        objectArray[1] = rewardItemId;
        objectArray[2] = num;
        if (achievementSet == null)
        {
            achievementSet = transform.parent.parent.parent.GetComponent<AchievementSet>();
        }
        achievementSet.OnClickButton(objectArray);
        // The row is moved to the end of its grid, matching the rule that claimed rows sit at the
        // bottom. It is also set to state 3 locally without waiting for SetAchievement to run
        // again.
        transform.SetAsLastSibling();
        SetState(3);
    }


    /// <summary>
    /// 设置状态
    /// </summary>
    /// <param name="gamestate"></param>
    public void SetState(int gamestate)
    {
        for (int i = 1; i < (this.gamestate.Length + 1); i++)
        {
            if (i == gamestate)
            {
                this.gamestate[i - 1].SetActive(true);
            }
            else
            {
                this.gamestate[i - 1].SetActive(false);
            }
        }
    }
}
