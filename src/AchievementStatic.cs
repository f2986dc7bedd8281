/*
 * Receives game events through Set, advances the matching achievements through Player methods, and
 * pops up a notice when one is reached. Awake publishes the component in the static instance
 * field, which ChangeScale reads. When Player.isPlayGame is set at Start, InitTime polls once a
 * second until a network date is available, then records a new login day and resets unfinished
 * online-time progress. Set records the id of a reached achievement and schedules Show one second
 * later. Show fills the success panel with that achievement's description and reward icon, raises
 * isScale for the grow animation, and schedules Hid three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 静态 成就
/// 包括：
/// 
/// 1、每次完成任务，调用一个静态方法，对应着每个条件，杀怪数量，技能等级，进入下一张图，拥有的金币。在里面实施自己的算法。
/// 2、任务完成以后，会发出一个任务完成的UI，内容清晰明了。表明你完成的什么任务，获得了什么奖励。
/// 以后要拓展，需要修改：
/// 1、添加AchievementNamespace对应的枚举类型
/// 2、根据需要添加Set方法中对应的实例化对象
/// </summary>
public class AchievementStatic : MonoBehaviour 
{
    /// <summary>
    /// Each Awake overwrites this field, so it refers to the most recently awakened instance.
    /// </summary>
    public static AchievementStatic instance;

    public Image image;
    public Text  text;
    public GameObject effect;
    public GameObject success;

    /// <summary>
    /// ChangeScale polls this flag each frame to run the pop-in animation, and clears it when the
    /// animation finishes.
    /// </summary>
    public bool isScale;

    private Player player;

    /// <summary>
    /// This field holds the id shown by the next Show. Set overwrites it each time an achievement
    /// is reached.
    /// </summary>
    private int id;
    //返回成就是否已经达成
    private bool isReach;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start () 
    {
        player = Player.GetInstance();
        isScale = false;
      
        // The flag is cleared straight away, so the date check runs once each time the flag has
        // been set.
        if (player.isPlayGame == true)
        {
            Invoke("InitTime", 1f);
            player.isPlayGame = false;	
        }

        if (effect != null)
        {
            effect.SetActive(false);
        }
        if (success != null)
        {
            success.SetActive(false);
        }
        
	}

    private void InitTime()
    {
        // A zero day, month or year means the network date is not ready yet, and the else branch
        // polls again one second later.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            
            // This month comparison runs against the stored time before UpdataTime replaces it.
            if (player.oldTime_month != player.CurMouth_Net)
            {
				player.UpdateAchievementDateLoginDays();
            }
			
            // The test is true whenever the year, month or day differs from the stored one. For
            // example, the same year and month with a different day still counts as a new login
            // day.
            if (player.CurYear_Net != player.oldTime_year || 
                player.CurMouth_Net != player.oldTime_month || 
                (player.CurYear_Net == player.oldTime_year && player.CurMouth_Net == player.oldTime_month && player.oldTime_day != player.CurDay_Net))
            {
				// The stored time is updated before LoginDays is credited, so that later polls on
				// the same day find no difference.
				player.UpdataTime();
                player.SetOnlineTime();
                Set(AchievementNamespace.AchievementType.LoginDays, 1);
            }

            // Online-time achievements that are still in state 1 have their count reset to 0.
            for (int i = 0; i < player.achievementDate.Length; i++)
            {
                if (player.achievementDate[i].achievementType == AchievementNamespace.AchievementType.OnlineTimeLength)
                {
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        player.achievementSaveInfo[i].completeNum = 0;
                    }

                }
            }
            
            // This cancels any pending InitTime calls once the date has been handled, which stops
            // the polling.
            CancelInvoke("InitTime");
        }
        else
        {
            Invoke("InitTime", 1f);
        }
    }

    /// <summary>
    /// 设置成就完成
    /// </summary>
    /// <param name="achievementType"></param>
    /// num：累加的值
    public void Set(AchievementNamespace.AchievementType achievementType,int num)
    {
        // The Player is fetched again because Set can be called before Start has run.
        player = Player.GetInstance();
        switch (achievementType)
        {
            case AchievementNamespace.AchievementType.KillMonsterNum:
				//这个类型就使用count进行累加
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == AchievementNamespace.AchievementType.KillMonsterNum)
                    {
                        isReach = player.KillMonster(i);
                        if (isReach)
                        {
                            // When several entries are reached in one call, several Show calls are
                            // queued, and id keeps the last one. The first Show to run cancels the
                            // rest, so only one notice appears.
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.SkillLevel:
                //这种情况，都是累加的值，即使中间跳过，也会满足。
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)//如果数据类型符合
                    {
                        isReach = player.LevelChange(i, num);
                        if (isReach)
                        {
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;

            case AchievementNamespace.AchievementType.SingleBattleItemUseNum:
                //直接赋值，大于或等于num，就算满足
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        isReach = player.Compare(i, num);
                        if (isReach)
                        {
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.UnlockRole:
				//这种情况只有一种，就是解锁角色后即满足成就
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    // This matches on number and state 1 only, without checking achievementType.
                    // It sets state 2 directly, and break stops at the first match.
                    if (player.achievementDate[i].number == num && player.achievementSaveInfo[i].isComplete == 1)
                    {
                        player.AchievementStateSet(player.achievementDate[i].id, 2);
                        Invoke("Show", 1f);
                        id = player.achievementDate[i].id;
                        break;
                    }
                }
                break;
            case AchievementNamespace.AchievementType.RoleLevel:
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        isReach = player.LevelChange(i, num);
                        if (isReach)
                        {
                            // No popup is scheduled in the scene named "test", but id is still
                            // recorded. The later uses of this check behave the same way.
                            if (Application.loadedLevelName != "test")
                            {
                                Invoke("Show", 1f);
                            }
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.PlayerLevel:
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        isReach = player.LevelChange(i, num);
                        if (isReach)
                        {
                            if (Application.loadedLevelName != "test")
                            {
                                Invoke("Show", 1f);
                            }
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.Checkpoint:
                //传送过来的关卡编号
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        isReach = player.Compare(i, num);
                        if (isReach)
                        {
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.GetGoldNum:
				//相当于给玩家增加金币一样，判断是否满足这个成就类型
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == AchievementNamespace.AchievementType.GetGoldNum)
                    {
                        isReach = player.GetGold(i, num);
                        if (isReach)
                        {
                            if (Application.loadedLevelName != "test")
                            {
                                Invoke("Show", 1f);
                            }
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.OnlineTimeLength:
				//判断在线的时长，登陆一次游戏一天以上不能满足这个条件，也就只能满足一个在线时长
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        // The count always grows by 1 here, whatever num is passed. LoginDays
                        // below does the same.
                        isReach = player.AchievementDateLoginDays(i, 1);
                        if (isReach)
                        {
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            case AchievementNamespace.AchievementType.LoginDays:
				//判断累计登陆几天，因为他是需要不定天的方式进行累积的
                for (int i = 0; i < player.achievementDate.Length; i++)
                {
                    if (player.achievementDate[i].achievementType == achievementType)
                    {
                        isReach = player.AchievementDateLoginDays(i, 1);
                        if (isReach)
                        {
                            Invoke("Show", 1f);
                            id = player.achievementDate[i].id;
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    public void Show()
    {
        // Pending Show and Hid calls are cancelled so that a new notice restarts the three-second
        // timer.
        CancelInvoke("Show");
        CancelInvoke("Hid");
        // The panel starts at zero scale, ready for the grow animation that isScale triggers.
        success.transform.localScale = Vector3.zero;
        success.SetActive(true);
        // The child objects named "Image" and "Text" replace whatever was assigned to these fields
        // in the Inspector.
        image = success.transform.Find("Image").GetComponent<Image>();
        text = success.transform.Find("Text").GetComponent<Text>();
        for (int i = 0; i < player.achievementDate.Length; i++)
        {
           
            if (player.achievementDate[i].id == id)
            {
                //成就数据的描述
                text.text = player.achievementDate[i].des;
                for (int j = 0; j < player.itemDate.Length; j++)
                {
                    if (player.itemDate[j].ID == player.achievementDate[i].rewardItem)
                    {
                        string iconPath = "Image/Item/" + player.itemDate[j].ItemIcon;
                        image.sprite = Resources.Load(iconPath.Trim(), typeof(Sprite)) as Sprite;
                        break;
                    }

                }
                break;
            }

        }
        isScale = true;
        effect.SetActive(true);
        // The panel and effect are hidden three seconds after the notice appears, unless another
        // Show cancels this call first.
        Invoke("Hid", 3f);
    }
    private void Hid()
    {
        success.SetActive(false);
        effect.SetActive(false);

    }
}
