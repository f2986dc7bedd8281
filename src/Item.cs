    /*
     * Backs one inventory slot. It holds the slot's ItemDate and count and draws the icon, the
     * count badge and the selection mark. On click it hands its data to the ItemDateTiShi on its
     * grandparent.
     */
    using UnityEngine;
    
    using UnityEngine.UI;
   

    public class Item : MonoBehaviour
    {
		public Image icon;
		public Text text;
		public GameObject xuanzhong;
		public ItemDate it;
		public int itemNum;
		public GameObject numObject;
	     /// <summary>
	     /// Taken from the grandparent, the object above the GridItem.
	     /// </summary>
	     ItemDateTiShi itemDateTiShi;
		void Start()
		{
			 itemDateTiShi = this.transform.parent.parent.GetComponent<ItemDateTiShi>();
		}
		public void OnClick()
		{
            // OnItemClick reads this array by position: data, then this slot, then the count.
            object[] objectArray = new object[3];
            objectArray[0] = it;
            objectArray[1] = this;
            objectArray[2] = itemNum;
		   // A count of 0 marks an empty slot, so clicks on it do nothing.
		   if (itemNum ==0)
				return;
            // Covers a click that arrives before Start has run, such as the one
            // OnClickButton.OpenBeiBao makes right after filling the grid.
            if (itemDateTiShi == null)
			    itemDateTiShi = this.transform.parent.parent.GetComponent<ItemDateTiShi>();
			    itemDateTiShi.OnItemClick(objectArray);
		}
        public  void SetItemInage(bool isShow)
        {
              icon.gameObject.SetActive(isShow);
        }
        public  void Setxuanzhong(bool isShow)
        {
               xuanzhong.SetActive(isShow);
        }
        public  void SetItemDate(ItemDate it)
        {
              this.it = it;
              SetImage(it.ItemIcon);
        }
        private void SetImage(string iconName)
        {
            string path= "Image/Item/"+ iconName;
             icon.sprite = Resources.Load(path.Trim(), typeof(Sprite)) as Sprite;
        }
        public  void SetItemNum(int num)
        {
              itemNum = num;
             // A count of 0 or less blanks the text and hides the badge.
             if (itemNum <= 0)
             {
                 text.text = string.Empty;
                 numObject.SetActive(false);
             }
             else
             {
                 text.text = itemNum.ToString();
                 numObject.SetActive(true);
             }
        }
    }
