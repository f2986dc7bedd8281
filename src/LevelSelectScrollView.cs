/*
 * Drives a vertical level list of eleven items with nine levels each, 99 in all. Start clones the
 * item prefab, marks the highest unlocked level as selected, scrolls to it and publishes it as
 * UpGuankaID. Clicks come back through GuanKaSelectClick, which moves the highlight and updates
 * UpGuankaID.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectScrollView : MonoBehaviour
{
    public RectTransform GridTrans;
    Transform[] items;
    GuanKaItemPartent[] GuanKaItemPartents;
    public GameObject itemprefab;
    float GridFirstPositionY;
    public float CellSize;
    ScrollRect mscrollrect;
    bool ISInit;
    int CurSelectlevel;
    int CanSelectMaxLevel;
    public GameObject xinshou;
    int indextemp;
    int Lastindex=1;
    void Start()
    {
        items = new Transform[11];
        GuanKaItemPartents = new GuanKaItemPartent[11];
        for (int i = 0; i < items.Length; i++)
        {
            GameObject go = GameObject.Instantiate(itemprefab);
            go.name = itemprefab.name + (i + 1);
            go.transform.SetParent(itemprefab.transform.parent);
            go.transform.localScale = Vector3.one;
            Vector3 origin = itemprefab.transform.localPosition;
            // Clone i sits i cells of CellSize above the prefab's position. The prefab itself is
            // destroyed at the end of Start, once all clones exist.
            go.transform.localPosition = new Vector3(origin.x, origin.y + CellSize * i, origin.z);
            items[i] = go.transform;
            go.SetActive(true);
            GuanKaItemPartents[i]=go.GetComponent<GuanKaItemPartent>();
            GuanKaItemPartents[i].Init(i,GuanKaSelectClick);
        }
        GridFirstPositionY = GridTrans.localPosition.y;

        GridTrans.sizeDelta = new Vector2(100, 12226.5f);
        Player player = Player.GetInstance();
        int level = -1;
        // Gives the 0-based index just before the first locked entry. A negative result, from no
        // locked entry or from entry 0 being locked, becomes 98.
        for (int j = 0; j < player.guanka.Length; j++)
        {
            if (player.guanka[j].suo == false)
            {
                level = j-1;
                break;
            }
        }
        if (level < 0)
        {
            level = 98;
        }

        if (player.Xinshou == false)
        {
            level = 0;
        }
        CurSelectlevel = level;
        CanSelectMaxLevel = level;

        SelectedBtnInit(level, 1, true);
        // Integer division gives the item index, and slots past 5 add an offset. Level 25 gives 2
        // + 0.3 + 1.4 × 0.15 = 2.51, which divided by 10 is 0.251. Level 98 gives 1.054 and is
        // clamped to 1.
        float normalize = level / 9;
        if (level % 9 > 5)
        {
            normalize += 0.3f + (level % 9) / 5f * 0.3f * 0.5f;
        }
        normalize = normalize / (items.Length - 1);
        if (normalize > 1)
        {
            normalize = 1;
        }
        GetComponent<ScrollRect>().verticalNormalizedPosition = normalize;
        
        Player.GetInstance().UpGuankaID = CurSelectlevel + 1;
        if (player.Xinshou == false)
        {
            xinshou.SetActive(true);
            xinshou.GetComponent<IsXinshouEvent>().SetXinshou1(false);
        }

        DestroyImmediate(itemprefab);
        itemprefab = null;
    }
    void YeildInit()
    {
        ISInit = true;
    }
    public void test()
    {

    }
    /// <summary>
    /// Type 1 marks the highest unlocked level and type 2 any other. The old selection is cleared
    /// and the new one set, each with the type that fits it.
    /// </summary>
    void GuanKaSelectClick(int level)
    {
        if (CurSelectlevel == CanSelectMaxLevel)
        {
            SelectedBtnInit(CurSelectlevel, 1, false);
        }
        else
        {
            SelectedBtnInit(CurSelectlevel, 2, false);
        }
        CurSelectlevel = level;
        if (CurSelectlevel == CanSelectMaxLevel)
        {
            SelectedBtnInit(CurSelectlevel, 1, true);
        }
        else
        {
            SelectedBtnInit(CurSelectlevel, 2, true);
        }

        Player.GetInstance().UpGuankaID=CurSelectlevel + 1;

    }
    /// <summary>
    /// Level index 20 maps to item 20 / 9 = 2, slot 20 % 9 = 2.
    /// </summary>
    void SelectedBtnInit(int index, int type, bool isselect = false)
    {
        GuanKaItemPartents[(index) / 9].Init_Index((index) % 9, type,isselect);
    }
}
