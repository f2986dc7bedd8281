/*
 * Controls one level cell in the level grid. Init picks one of three visual states by toggling
 * four child objects and writes the level number into all three label texts. It stores a
 * zero-based index and a callback that SelectClick later invokes. The two-argument Init overload
 * changes only the visual state and leaves the texts, index and callback from the last full Init.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡单个的控制器
/// </summary>
public class GuanKaItem : MonoBehaviour
{
    public GameObject Tonguanbtn;
    [SerializeField]
    private Text TonguanbtnText;
    public GameObject UnlockMask;
    [SerializeField]
    private Text UnlockMaskText;
    public GameObject CurMaxbtn;
    [SerializeField]
    private Text CurMaxBtnText;
    public GameObject CurGuankaSelectMark;
    private int CurLevel;
    public voiddel del;
 
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="type">类型1，有名字，可以选择的，2，没得做名字，可以选择，3，锁的,无名字，不可以选择的</param>
    /// <param name="ISSelect">是不是选择的</param>
    /// <param name="CurLevel">当前第几个关卡</param>
    /// <param name="del">回调函数</param>
    public void Init(int type, bool ISSelect, int CurLevel, voiddel del)
    {
        // A type other than 1, 2 or 3 matches no case, so the four objects keep their previous
        // visibility. The texts below are still updated.
        switch (type)
        {
            case 1:
                CurGuankaSelectMark.SetActive(ISSelect);
                CurMaxbtn.SetActive(true);
                UnlockMask.SetActive(false);
                Tonguanbtn.SetActive(false);
                break;
            case 2:
                CurGuankaSelectMark.SetActive(ISSelect);
                CurMaxbtn.SetActive(false);
                UnlockMask.SetActive(false);
                Tonguanbtn.SetActive(true);
                break;
            case 3:
                // The locked state ignores ISSelect and always hides the selection mark.
                CurGuankaSelectMark.SetActive(false);
                CurMaxbtn.SetActive(false);
                UnlockMask.SetActive(true);
                Tonguanbtn.SetActive(false);
                break;
        }
        UnlockMaskText.text = CurLevel.ToString();
        CurMaxBtnText.text = CurLevel.ToString();
        TonguanbtnText.text = CurLevel.ToString();
        // Labels show the one-based number, but the callback gets a zero-based index. For example,
        // CurLevel 8 displays "8" and SelectClick passes 7.
        this.CurLevel = CurLevel - 1;
        this.del = del;
    }

    public void Init(int type, bool ISSelect)
    {
        switch (type)
        {
            case 1:
                CurGuankaSelectMark.SetActive(ISSelect);
                CurMaxbtn.SetActive(true);
                UnlockMask.SetActive(false);
                Tonguanbtn.SetActive(false);
                break;
            case 2:
                CurGuankaSelectMark.SetActive(ISSelect);
                CurMaxbtn.SetActive(false);
                UnlockMask.SetActive(false);
                Tonguanbtn.SetActive(true);
                break;
            case 3:
                CurGuankaSelectMark.SetActive(false);
                CurMaxbtn.SetActive(false);
                UnlockMask.SetActive(true);
                Tonguanbtn.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// 选择当前的关卡
    /// </summary>
    public void SelectClick()
    {
        // Does nothing when Init was never given a callback, or was given null.
        if (del != null)
            del(CurLevel);
    }

    /// <summary>
    /// Receives the zero-based level index stored by Init.
    /// </summary>
    public delegate void voiddel(int curlevel);
}
