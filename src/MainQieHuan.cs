/*
 * Role picker on the main screen. NewQieHuanID holds the previewed role id and cycles through 1001
 * to 1005 through buttons or a horizontal swipe. SetRoleMove shows only the matching role models
 * with a short slide and decides whether the unlock object appears. Setchuzhan makes the previewed
 * role the active one when its Role_suo flag is set. The preview does not change while Xinshou2 is
 * false.
 */
using UnityEngine;
using DG.Tweening;
public class MainQieHuan : MonoBehaviour
{
    public GameObject[] roleMax;
    public GameObject[] role;
    public GameObject jiesuo;

    private float numDown;
    private float numUp;
    private float distance;

    void Start()
    {
          numDown = 0;
          numUp = 0;
    }

    public void SetYou()
    {
        Player player = Player.GetInstance();

        if (!player.Xinshou2) {

            return;
        }
        // Moving right past 1005 wraps to 1001; SetZhuo wraps 1001 back to 1005.
        if (player.NewQieHuanID == 1005)
        {
            player.NewQieHuanID = 1001;
        }
        else
        {
            player.NewQieHuanID++;
        }
        SetRoleMove();
    }
    public void SetZhuo()
    {
        Player player = Player.GetInstance();
        if (!player.Xinshou2)
        {

            return;
        }

        if (player.NewQieHuanID == 1001)
        {
            player.NewQieHuanID = 1005;
        }
        else
        {
            player.NewQieHuanID--;
        }
        SetRoleMove();
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            numDown = Input.mousePosition.x;
          
        }

        // A release more than 120 pixels from the press counts as a swipe. Pressed at x 500 and
        // released at 300 gives 200, a leftward swipe that calls SetZhuo; a rightward swipe calls
        // SetYou.
        if (Input.GetMouseButtonUp(0))
        {
            numUp = Input.mousePosition.x;
            if (numDown > numUp)
            {
               distance = numDown - numUp;
               if(distance>120)
               SetZhuo();

            }
            else {
                distance = numUp - numDown;
               if(distance>120)
                SetYou();

            }

        }
    
    }

    public void SetRoleMove() {
        Player player = Player.GetInstance();
        int roleid = player.NewQieHuanID - 1001;
        for (int i = 0; i < 5; i++)
        {
            if (roleid == i)
            {
                role[i].SetActive(true);
                roleMax[i].SetActive(true);

              Tweener _tweener;
              // Both models first snap to local Y 0 in 0.01 s. When the roleMax tween ends, role
              // slides to Y -260.33 and roleMax to -835, or to -673 for index 1.
              _tweener = roleMax[i].transform.DOLocalMoveY(0, 0.01f);
              role[i].transform.DOLocalMoveY(0, 0.01f);
              _tweener.onComplete = delegate()
              {

                  float value = -835;
                  if (roleid == 1)
                  {

                      value = -673;
                  }

                  roleMax[roleid].transform.DOLocalMoveY(value, 0.1f);
                  role[roleid].transform.DOLocalMoveY(-260.33f, 0.1f);
              };
            }

            else
            {
                role[i].SetActive(false);
                roleMax[i].SetActive(false);
            }
        }


        // The unlock object stays hidden for the role already in use or for one whose Role_suo is
        // true, and is shown for any other role.
        if (player.player_roleID == player.NewQieHuanID)
        {
            jiesuo.SetActive(false);
        }
        else
        {
            if (player.Roledata[roleid].Role_suo)
            {
                jiesuo.SetActive(false);
            }
            else {

                jiesuo.SetActive(true);
            }

            

       
        }

    }

    public void QieHuanIDUpdate() {
        Player player = Player.GetInstance();
        // Resets the preview to the role currently in use.
        player.NewQieHuanID = player.player_roleID;
    }


    public void Setchuzhan() {
        Player player = Player.GetInstance();
        // The role is switched only when Role_suo is true; otherwise the call does nothing.
        if (player.Roledata[player.NewQieHuanID - 1001].Role_suo)
        {
            player.SetRoleID(player.NewQieHuanID);

        }
    
    }
}
