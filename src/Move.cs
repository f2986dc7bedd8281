/*
 * Turns a horizontal drag into a step through Globe.list_currentIndex. OnDrag records a direction
 * once per touch when delta.x passes 0.5 either way. OnPress then moves the index and clears the
 * touch state. A leftward drag raises the index while it is below list_count, and a rightward drag
 * lowers it while it is above 0. Each move schedules OnInitAction after 0.19 seconds. OnClick
 * clears the drag flag.
 */
using UnityEngine;

public class Move:MonoBehaviour
{
    private bool isTouch = false; 
    private bool isRight; 
    private bool isLeft; 
    private bool isOnDrag; 



    public void OnDrag(Vector2 delta)
    {
        if (!isTouch)
        {
            if (delta.x > 0.5)
            {
                isRight = true;
                isOnDrag = true;
            }
            else if (delta.x < -0.5)
            {
                isLeft = true; 
                isOnDrag = true; 
            }
            // isTouch latches after the first drag callback, so later deltas are ignored until
            // OnPress resets it, even if the first was too small to set a direction.
            isTouch = true; 
        }
    }

    private void OnPress()
    {
        
        //向右 点了左区划右
        if (Globe.list_currentIndex < Globe.list_count && isLeft)
        {
            Globe.list_currentIndex++;
			Player pp=Player.GetInstance();
            Invoke("OnInitAction", 0.19f);
        }
         //向左
        if (Globe.list_currentIndex > 0 && isRight)
        {
            Globe.list_currentIndex--;
            Invoke("OnInitAction", 0.19f);
        }
        isTouch = false;
        isLeft = false;
        isRight = false; 
    }

    private void OnInitAction()
    { 
		Player player=Player.GetInstance();
    }

    public void OnClick()
    {
        if (!isOnDrag)
        {
        }
        else
        {
            isOnDrag = false; 
        }
    }
}
