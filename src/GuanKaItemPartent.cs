/*
 * Fills one row of level cells from Player.guanka. Each cell's level index is computed from the
 * row number and the cell's position, and cells past the end of the level list are hidden. The
 * remaining cells are set to the locked or cleared state, and every cell shares the same callback.
 */
using UnityEngine;

/// <summary>
/// 关卡库，用来组织所有的关卡的，一行
/// </summary>
public class GuanKaItemPartent : MonoBehaviour
{
    [SerializeField]
    private GuanKaItem[] items=null;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="CurIndex"></param>
    /// <param name="del"></param>
    public void Init( int CurIndex,GuanKaItem.voiddel del)
    {
        Player player = Player.GetInstance();
        for (int i = 0; i < items.Length; i++)
        {
            // For example, with 5 cells per row, row 2 and cell 3 give index 13, which is
            // displayed as level 14.
            int guankaIndex = CurIndex * items.Length + i;
            if (guankaIndex >= player.guanka.Length)
            {
                items[i].gameObject.SetActive(false);
                continue;
            }
            // A level with suo false is shown as locked (type 3). With suo true, it becomes type 2
            // only when tongguan is also true, and type 3 otherwise. This method never sets type
            // 1.
            if (!player.guanka[guankaIndex].suo)
            {
                items[i].Init(3, false, guankaIndex+1, del);
            }
            else {
                if (player.guanka[guankaIndex].tongguan)
                {
                    items[i].Init(2, false, guankaIndex + 1, del);
                }
                else
                {
                    items[i].Init(3, false, guankaIndex + 1, del);
                }
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="ItemIndex">下面第几个</param>
    /// <param name="type">类型1，有名字，可以选择的，2，没得做名字，可以选择，3，锁的,无名字，不可以选择的</param>
    /// <param name="isselect">是不是选择的</param>
    public void Init_Index(int ItemIndex,int type, bool isselect = false)
    {
          // Sets only the visual state of the cell at ItemIndex, keeping its earlier text and
          // callback.
          items[ItemIndex].Init(type, isselect);
       
    }

    public void SelectClick()
    {

    }

}
