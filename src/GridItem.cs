/*
 * Builds and fills the 48-slot inventory grid. CreatObject instantiates the slot prefab 48 times
 * under this object and keeps each slot's Item in item[] in creation order. It then reorders the
 * children, so the on-screen order differs from the array order. UpdateShow copies the player's
 * items into item[] starting at index 0 and blanks the remaining slots. Outside battle it copies
 * every item; in battle it copies only fighting items that are not already in one of the three
 * selected slots.
 */
using UnityEngine;
using UnityEngine.UI;
public class GridItem: MonoBehaviour
{
    public GameObject prepab;
    /// <summary>
    /// Slot objects in creation order, used only by the reordering in CreatObject.
    /// </summary>
    private GameObject[] itemObject;
    /// <summary>
    /// Length 48 matches the slot count; UpdateShow writes by this array index, not by sibling
    /// order.
    /// </summary>
    public Item[] item = new Item[48];
    /// <summary>
    /// When false, UpdateShow hides every count badge outside battle, even on slots that hold
    /// items.
    /// </summary>
    public bool isVisible=true;

    void Start()
    {
        
    }

    public void CreatObject()
    {
        itemObject = new GameObject[48];
        for (int i = 0; i < 48; i++)
        {
            GameObject slot = Instantiate(prepab, transform.position, transform.rotation) as GameObject;
            slot.transform.SetParent(gameObject.transform);
            item[i] = slot.GetComponent<Item>();
            slot.name = "Item" + i;
            slot.transform.localScale = Vector3.one;
            itemObject[i] = slot;
        }
        // Treat the slots as twelve blocks of four, where block b is item[4b..4b+3]. If the grid
        // has no other children, the ten moves below leave the children in block order
        // 0,4,8,1,5,9,2,6,10,3,7,11. For example, item[16] ends as child 4 and item[4] as child
        // 12. Some moves, such as block 1 to 12–15, find the block already in place.
        int tempA = 16, outside1 = 4;
        while (tempA < 20)
        {
            itemObject[tempA].transform.SetSiblingIndex(outside1);
            tempA++;
            outside1++;
        }
        int tempB = 32, outside2 = 8;
        while (tempB < 36)
        {
            itemObject[tempB].transform.SetSiblingIndex(outside2);
            tempB++;
            outside2++;
        }
        int tempC = 4, outside3 = 12;
        while (tempC< 8)
        {
            itemObject[tempC].transform.SetSiblingIndex(outside3);
            tempC++;
            outside3++;
        }
        int tempD= 20, outside4 = 16;
        while (tempD < 24)
        {
            itemObject[tempD].transform.SetSiblingIndex(outside4);
            tempD++;
            outside4++;
        }
        int tempE = 36, outside5 = 20;
        while (tempE < 40)
        {
            itemObject[tempE].transform.SetSiblingIndex(outside5);
            tempE++;
            outside5++;
        }
        int tempF = 8, outside6 = 24;
        while (tempF < 12)
        {
            itemObject[tempF].transform.SetSiblingIndex(outside6);
            tempF++;
            outside6++;
        }
        int tempG = 24, outside7 = 28;
        while (tempG < 28)
        {
            itemObject[tempG].transform.SetSiblingIndex(outside7);
            tempG++;
            outside7++;
        }
        int tempH = 40, outside8 = 32;
        while (tempH < 44)
        {
            itemObject[tempH].transform.SetSiblingIndex(outside8);
            tempH++;
            outside8++;
        }
        int tempI= 12, outside9 = 36;
        while (tempI< 16)
        {
            itemObject[tempI].transform.SetSiblingIndex(outside9);
            tempI++;
            outside9++;
        }
        int tempJ = 28, outside10 = 40;
        while (tempJ < 32)
        {
            itemObject[tempJ].transform.SetSiblingIndex(outside10);
            tempJ++;
            outside10++;
        }
    }

    public void UpdateShow()
    {
        Player player = Player.GetInstance();
        int filled = 0;
        // Outside battle, itemList index i maps straight to slot i, so more than 48 entries would
        // run past the end of item[].
        if (!player.isBattle)
        {
            for (int i = 0; i < player.itemList.Count; i++)
            {
                var itemdate = player.itemList[i];
                item[i].SetItemInage(true);
                item[i].SetItemDate(itemdate);
                item[i].SetItemNum(player.itemNum[i]);
                // Overrides the badge visibility that SetItemNum just chose from the count.
                item[i].numObject.SetActive(isVisible);
                item[i].Setxuanzhong(false);
                filled++;
            }
        }
        else if(player.isBattle)
        {
            // k packs the shown items into consecutive slots. itemNum[i] is still read with the
            // list index i, because the counts run parallel to itemList.
            int itemNum = 0; int k = 0;
            for (int i = 0; i < player.itemList.Count; i++)
            {
                var itemdate = player.itemList[i];
              
                if (itemdate.ItemType == ItemNamespace.ItemType.FightingItem)
                {
                    // Example: itemList holds A, B and C, where B is a fighting item already in
                    // selected[0] and C is not a fighting item. Only A is shown, in item[0], and
                    // filled ends at 1.
                    if (itemdate.ID != player.selected[0] && itemdate.ID != player.selected[1] && itemdate.ID != player.selected[2])
                    {
                        item[k].SetItemInage(true);
                        item[k].SetItemDate(itemdate);
                        item[k].SetItemNum(player.itemNum[i]);
                        item[k].Setxuanzhong(false);
                        filled++;
                        k++;
                    }         
                }
            }
        }
       
        // Empty slots get a count of 0, which Item.OnClick treats as nothing to show, so any old
        // ItemDate left in them is never used.
        for (int i = filled; i < 48; i++)
        {
            item[i].SetItemInage(false);
            item[i].SetItemNum(0);
            item[i].Setxuanzhong(false);
        }
    }
}
