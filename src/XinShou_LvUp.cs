using UnityEngine;

/// <summary>
/// On "XinShou": the battle tutorial's steps 5 to 9 (open the skill bag, upgrade each of the three
/// skills, close the bag), each shown or hidden on its own.
/// </summary>
public class XinShou_LvUp : MonoBehaviour
{
    public GameObject xinshou5;
    public GameObject xinshou6;
    public GameObject xinshou7;
    public GameObject xinshou8;
    public GameObject xinshou9;

    public void OnXinshou5(bool or = true)
    {
        xinshou5.SetActive(or);
    }

    public void OnXinshou6(bool or)
    {
        xinshou6.SetActive(or);
    }

    public void OnXinshou7(bool or)
    {
        xinshou7.SetActive(or);
    }

    public void OnXinshou8(bool or)
    {
        xinshou8.SetActive(or);
    }

    public void OnXinshou9(bool or)
    {
        xinshou9.SetActive(or);
    }
}
