/*
 * Panel of nine buttons named "1" to "9"; each press asks UIManager to open one gift through
 * GiftClick. Awake binds all nine buttons to a single handler, which tells them apart by comparing
 * the clicked GameObject.
 */
using UnityEngine;

public class PDGiftTest : CarUIBase
{
    private CarUIButton mBtn1;
    private CarUIButton mBtn2;
    private CarUIButton mBtn3;
    private CarUIButton mBtn4;
    private CarUIButton mBtn5;
    private CarUIButton mBtn6;
    private CarUIButton mBtn7;
    private CarUIButton mBtn8;
    private CarUIButton mBtn9;

    /// <summary>
    /// Buttons are found by child name, so the children must be named "1" to "9".
    /// </summary>
    void Awake()
    {
        mBtn1 = GetElement<CarUIButton>("1");
        mBtn2 = GetElement<CarUIButton>("2");
        mBtn3 = GetElement<CarUIButton>("3");
        mBtn4 = GetElement<CarUIButton>("4");
        mBtn5 = GetElement<CarUIButton>("5");
        mBtn6 = GetElement<CarUIButton>("6");
        mBtn7 = GetElement<CarUIButton>("7");
        mBtn8 = GetElement<CarUIButton>("8");
        mBtn9 = GetElement<CarUIButton>("9");

        mBtn1.onBindEventClick(ButtonClick);
        mBtn2.onBindEventClick(ButtonClick);
        mBtn3.onBindEventClick(ButtonClick);
        mBtn4.onBindEventClick(ButtonClick);
        mBtn5.onBindEventClick(ButtonClick);
        mBtn6.onBindEventClick(ButtonClick);
        mBtn7.onBindEventClick(ButtonClick);
        mBtn8.onBindEventClick(ButtonClick);
        mBtn9.onBindEventClick(ButtonClick);
    }

    /// <summary>
    /// Buttons do not map to gift indices in order: button 1 opens gift 1, buttons 2 to 8 open
    /// gifts 7 to 13, and button 9 opens gift 6.
    /// </summary>
    private void ButtonClick(GameObject go)
    {
        if (go == mBtn1.gameObject)
        {
            UIManager.Instance.GiftClick(1);
        }
        else if (go == mBtn2.gameObject)
        {
            UIManager.Instance.GiftClick(7);
        }
        else if (go == mBtn3.gameObject)
        {
            UIManager.Instance.GiftClick(8);
        }
        else if (go == mBtn4.gameObject)
        {
            UIManager.Instance.GiftClick(9);
        }
        else if (go == mBtn5.gameObject)
        {
            UIManager.Instance.GiftClick(10);
        }
        else if (go == mBtn6.gameObject)
        {
            UIManager.Instance.GiftClick(11);
        }
        else if (go == mBtn7.gameObject)
        {
            UIManager.Instance.GiftClick(12);
        }
        else if (go == mBtn8.gameObject)
        {
            UIManager.Instance.GiftClick(13);
        }
        else if (go == mBtn9.gameObject)
        {
            UIManager.Instance.GiftClick(6);
        }
    }
}
