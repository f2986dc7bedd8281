    /*
     * Drives the item detail panel beside the inventory grid. It shows the selected item's icon,
     * name and description, marks its slot, and applies the item when the use button is pressed.
     * Item.OnClick passes data, slot and count into OnItemClick. OnClickUseButton then either
     * consumes the item outside battle or, in battle, stores its ID in Player.selected at the
     * index ChoiceItem left in Player.choice. Consuming gives stat boosts for unlocked roles, gold
     * from fixed boxes or a weighted prize from random boxes. After a use the grid is rebuilt
     * first and a slot is clicked again afterwards, so the panel reads the refreshed counts.
     */
    using System;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

	public class ItemDateTiShi : MonoBehaviour
	{
		public Image itemIcon;
		public Text itemName;
		public Text itemDes;
		public GameObject useButton;
		public GameObject noUseButton;
		public GridItem gridItem;
		public PremptLerp premptLerp;
		public GameObject beiBao;
        public GameObject effect;
        public GameObject success;
        public ChoiceItem choiceItem;
        private ItemDate itemDate;
		private Item item;
		/// <summary>
		/// Selection mark of the slot shown now; kept so the next OnItemClick can turn it off.
		/// </summary>
		private GameObject xuanzhong;
		/// <summary>
		/// Count of the shown item as passed in by Item.OnClick; OnClickUseButton decrements this
		/// copy to decide what to select next.
		/// </summary>
		private int itemNum;
		private Player player;
		
        void Start()
	{
		  player=Player.GetInstance();
		  // After 0.1 seconds the panel is reset, and the first tagged Item is clicked if it holds
		  // anything; that click comes back through OnItemClick.
		  Invoke("OnClick",0.1f);
	}

	private void OnClick()
	{
		string  iconPath = "Image/Item/gezi";
		    itemIcon.sprite = Resources.Load(iconPath.Trim(), typeof(Sprite)) as Sprite;
			this.itemName.text = string.Empty;
			this.itemDes.text = string.Empty;
			this.useButton.SetActive(false);
			this.noUseButton.SetActive(true);
			// If no object tagged Item is found, or the first one returned is an empty slot, the
			// panel stays blank.
			GameObject[] tagged =GameObject.FindGameObjectsWithTag("Item");
			 if(tagged.Length == 0 || tagged[0]==null)
				return;
		      Item item= tagged[0].GetComponent<Item>();
			 if (item.itemNum <= 0)
				return;
		      item.OnClick();
	}

	public void OnItemClick(object[] objectArray)
	{
		this.itemDate = (ItemDate)objectArray[0];
        string iconName = "Image/Item/"+ itemDate.ItemIcon;
			this.itemIcon.sprite = Resources.Load(iconName.Trim(), typeof(Sprite)) as Sprite;
			if (player == null)
				player = Player.GetInstance();
			// The use button is active only when the item type fits the mode: NotUse items outside
			// battle and FightingUse items inside it. Any other case shows the disabled button.
			if (this.itemDate.UseType == ItemNamespace.UseType.NotUse && !player.isBattle)
			{
				this.useButton.SetActive(true);
				this.noUseButton.SetActive(false);
			}
			else if (this.itemDate.UseType == ItemNamespace.UseType.FightingUse && player.isBattle)
			{
				this.useButton.SetActive(true);
				this.noUseButton.SetActive(false);
			}
			else
			{
				this.useButton.SetActive(false);
				this.noUseButton.SetActive(true);
			}
			this.itemName.text = this.itemDate.ItemName;
			this.itemDes.text = this.itemDate.Des;
			this.item = objectArray[1] as Item;
			// Turns off the previous slot's mark before marking the new one, so only one slot is
			// highlighted.
			if (this.xuanzhong != null)
			{
				this.xuanzhong.SetActive(false);
			}
			this.xuanzhong = this.item.xuanzhong;
			this.xuanzhong.SetActive(true);
			// The cast requires the third array entry to be a boxed int, as Item.OnClick supplies.
			this.itemNum = (int)objectArray[2];
	}

	/// <summary>
	/// Both branches repeat the mode checks from OnItemClick, so a press that arrives with a
	/// mismatched item and mode does nothing.
	/// </summary>
	public void OnClickUseButton()//点击使用按钮
	{
         //当不在战场时
             if (this.itemDate.UseType == ItemNamespace.UseType.NotUse && !player.isBattle)
            { 
                #region 对猪猪侠等5人设置 -> 点击使用按钮增加对应1项属性值
                     string tips = null;
                     if (this.itemDate.ItemType == ItemNamespace.ItemType.Powersource)
				     {         
				         // Each of the five IDs maps to one role index: 500029→0, 500030→3,
				         // 500031→4, 500032→2, 500033→1. The boost is applied and saved only when
				         // Roledata[n].Role_suo is true. Otherwise a message is shown and the
				         // method returns before the item is consumed.
				         int n = 0;
                         switch (this.itemDate.ID)
                         {
                             case 500029:
                                 //猪猪侠
                                 n = 0;
                                 if (player.Roledata[n].Role_suo)
                                  {
                                       // SetRoleData's first argument pairs 1, 2 and 3 with the
                                       // item's Atk, Def and Hp values, each cast to int.
                                       player.SetRoleData(1, n, (int)itemDate.AddAttribute.Atk);
                                       player.SetRoleData(2, n, (int)itemDate.AddAttribute.Def);
                                       player.SetRoleData(3, n, (int)itemDate.AddAttribute.Hp);
                                       player.Savedata();
                                       tips = string.Format("永久增加猪猪侠攻击{0}点，防御{1}点，生命{2}点", itemDate.AddAttribute.Atk, itemDate.AddAttribute.Def, itemDate.AddAttribute.Hp);
                                    }
                                 else{
                                       tips = "该人物还没有解锁!";
										premptLerp.IsLerp(tips);
										return;}
                                 break;
                             case 500030:
                                 //波比
                                   n = 3;
                                 if (player.Roledata[n].Role_suo)
                                  {
                                       player.SetRoleData(1, n, (int)itemDate.AddAttribute.Atk);
                                       player.SetRoleData(2, n, (int)itemDate.AddAttribute.Def);
                                       player.SetRoleData(3, n, (int)itemDate.AddAttribute.Hp);
                                       player.Savedata();
                                       tips = string.Format("永久增加波比攻击{0}点，防御{1}点，生命{2}点", itemDate.AddAttribute.Atk, itemDate.AddAttribute.Def, itemDate.AddAttribute.Hp);
                                    }
                                 else{
                                       tips = "该人物还没有解锁!";
										premptLerp.IsLerp(tips);
										return;}
                                 break;
                             case 500031:
                                 //小呆呆
                                   n = 4;
                                 if (player.Roledata[n].Role_suo)
                                {
                                      player.SetRoleData(1, n, (int)itemDate.AddAttribute.Atk);
                                      player.SetRoleData(2,n, (int)itemDate.AddAttribute.Def);
                                      player.SetRoleData(3, n, (int)itemDate.AddAttribute.Hp);
                                      player.Savedata();
                                       tips = string.Format("永久增加小呆呆攻击{0}点，防御{1}点，生命{2}点", itemDate.AddAttribute.Atk, itemDate.AddAttribute.Def, itemDate.AddAttribute.Hp);
                                   }
                                 else{
                                       tips = "该人物还没有解锁!";
									   premptLerp.IsLerp(tips);
									   return;
								}
                                break;
                             case 500032:
                                 //菲菲
                                   n = 2;
                                 if (player.Roledata[n].Role_suo)
                                   {
                                        player.SetRoleData(1, n, (int)itemDate.AddAttribute.Atk);
                                        player.SetRoleData(2, n, (int)itemDate.AddAttribute.Def);
                                        player.SetRoleData(3, n, (int)itemDate.AddAttribute.Hp);
                                        player.Savedata();
                                        tips = string.Format("永久增加菲菲攻击{0}点，防御{1}点，生命{2}点", itemDate.AddAttribute.Atk, itemDate.AddAttribute.Def, itemDate.AddAttribute.Hp);
                                    }
                                 else{
                                       tips = "该人物还没有解锁!";
									   premptLerp.IsLerp(tips);
									   return;
								     }
                                 break;
                             case 500033:
                                 //超人强
                                   n = 1;
                                 if (player.Roledata[n].Role_suo)
                                  {
                                       player.SetRoleData(1, n, (int)itemDate.AddAttribute.Atk);
                                       player.SetRoleData(2, n, (int)itemDate.AddAttribute.Def);
                                       player.SetRoleData(3, n, (int)itemDate.AddAttribute.Hp);
                                       player.Savedata();
                                       tips = string.Format("永久增加超人强攻击{0}点，防御{1}点，生命{2}点", itemDate.AddAttribute.Atk, itemDate.AddAttribute.Def, itemDate.AddAttribute.Hp);
									}
                                 else{
                                       tips = "该人物还没有解锁!";
										premptLerp.IsLerp(tips);
										return;}
                                 break;
                         }
				              
				     }
                #endregion
                #region 固定宝箱
				     else if (this.itemDate.ItemType == ItemNamespace.ItemType.FixedBox)
				     {
                         // Every award entry is paid out as gold, whatever its id, and player data
                         // is loaded before and saved after each AddGold. tips is overwritten for
                         // each entry, so only the last award's message is shown.
                         for (int i=0; i < itemDate.BaoAward.Length; i++)
                        {
                           player.Load();
                           player.AddGold(itemDate.BaoAward[i].num);
                           player.Save();
					        player.ChengjiuGold(itemDate.BaoAward[i].num);
                           tips = string.Format("获得{0}个{1}", itemDate.BaoAward[i].num, "金币");
                        }

                     }
                #endregion
                #region 随机宝箱
                     else if (this.itemDate.ItemType == ItemNamespace.ItemType.RandomBox)
				     {
                          // A full inventory stops here, before the roll and before the box is
                          // consumed.
                          if (player.CheckItem()==true)
                           {
                                tips = "物品栏已满！";
                                premptLerp.IsLerp(tips);
                                return;
                           }
                           // Weighted roll in units of 1/10000. num falls in [0, BoxAllPer*10000),
                           // and the first award whose running total of per*10000 exceeds it wins.
                           // Example: BoxAllPer 1 with awards of per 0.3 and 0.7 gives totals 3000
                           // and 10000, so num 4500 picks the second award.
                           int num = UnityEngine.Random.Range(0, (int)(itemDate.BoxAllPer * 10000));
                           int numTemp = 0;
                           for (int i = 0; i < itemDate.BaoAward.Length; i++)
                        {
                             numTemp += (int)(itemDate.BaoAward[i].per * 10000);
                            if (num < numTemp)
                            {
                                  // Only the listed IDs are granted. A winning award with any
                                  // other id gives nothing and leaves tips null, but the box is
                                  // still used below.
                                  switch (itemDate.BaoAward[i].id)
                                  {
                                      case "500004":
                                      case "500007":
                                      case "500011":
                                      case "500014":
                                      case "500017":
                                      case "500020":
                                      case "500023":
                                      case "500026":
                                      case "500029":
                                      case "500030":
                                      case "500031":
                                      case "500032":
                                      case "500033":
                                          player.AddItem(int.Parse(itemDate.BaoAward[i].id), itemDate.BaoAward[i].num);
                                          for (int j = 0; j < Player.GetInstance().itemDate.Length; j++)
                                          {

                                              // Finds the granted item's display name for the
                                              // message by comparing IDs as strings.
                                              if (Player.GetInstance().itemDate[j].ID.ToString() == itemDate.BaoAward[i].id)
                                              {   UnityEngine.Debug.Log("Log");
                                                  tips = string.Format("获得{0}个{1}", itemDate.BaoAward[i].num, player.itemDate[j].ItemName);
                                                  break;
                                              }
                                          }
                                          break;
                                      default:
                                          break;
                                  }
					           // Stops after the first winning award, so at most one prize is
					           // granted.
					           break;
				            }
                        }

					}
                #endregion
                     // Shared tail for every non-battle use that did not return early: show the
                     // message, remove one from the player's stock, and rebuild the grid before
                     // selecting again.
                     premptLerp.IsLerp(tips);
                     player.UseItem(this.itemDate.ID, 1);
                     this.itemNum--;
                     this.gridItem.UpdateShow();
                     // When the local count reaches 0, the same slot is checked again. After
                     // UpdateShow it holds whatever item now sits at that position, so a positive
                     // count selects that item; otherwise the panel resets and selects the first
                     // tagged slot. With stock left, the same slot is clicked again to redraw the
                     // panel with the new count.
                     if (this.itemNum <= 0)
                     {
                        Item item = this.item.gameObject.GetComponent<Item>();
                        if (item.itemNum > 0)
                             item.OnClick();
                        else
                            this.OnClick();
                     }
                     else
                       this.item.OnClick();
            }//当在战场时
            else if (this.itemDate.UseType == ItemNamespace.UseType.FightingUse && player.isBattle)
            {
                // Writes into the slot index ChoiceItem stored. A choice of -1 or any other value
                // stores nothing, but the mode is still reset below.
                switch (player.choice)
                {
                    case 0:
                        player.selected[0] = itemDate.ID;
                        break;
                    case 1:
                        player.selected[1] = itemDate.ID;
                        break;
                    case 2:
                        player.selected[2] = itemDate.ID;
                        break;
                    default:
                        break;
                }
                // Leaves choice mode so the next grid refresh lists all items again.
                player.isBattle = false;
                player.choice = -1;
                PDPackagePanel packagePanel = UIManager.Instance.CreateUIManagerPanel<PDPackagePanel>("PDPackagePanel");
                if (packagePanel != null && packagePanel.pIsShow)
                { packagePanel.Hide(); }
                // Hands the achievement effect and success objects back to this panel's own before
                // returning to the slot view.
                AchievementStatic.instance.effect = effect;
                AchievementStatic.instance.success = success;
                // This relies on ChoiceItem.Start having registered itself. packagePanel is used here
                // even if the earlier null check failed.
                choiceItem = packagePanel.pChoiceItem;
                choiceItem.UpdateImage();
            }
        }
#region 点击关闭按钮
    public	void OnClickColse()
	{       
			// The scene to load depends on the mode: MainUI outside battle, GuanKa in battle.
			if (!player.isBattle)
			{  //在主界面则加载主界面
              SceneManager.LoadScene("MainUI");
			}
			else if (player.isBattle)
			{  //在战斗界面则重新加载战斗界面
				SceneManager.LoadScene("GuanKa");
				// SceneManager.LoadScene completes on the next frame, so these resets still run
				// and clear choice mode before the reloaded scene starts.
				player.isBattle = false;
				player.choice = -1;
			}
	}
#endregion
	    /// <summary>
	    /// Blanks the panel like the first half of OnClick but selects nothing; ChoiceItem calls it
	    /// before showing the package panel.
	    /// </summary>
	    public void Clear()
	    {string  iconPath = "Image/Item/gezi";
		    itemIcon.sprite = Resources.Load(iconPath.Trim(), typeof(Sprite)) as Sprite;
			this.itemName.text = string.Empty;
			this.itemDes.text = string.Empty;
			this.useButton.SetActive(false);
			this.noUseButton.SetActive(true);
	    }
	}
