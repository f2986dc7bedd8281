/*
 * Opens and closes the PDRolePanel and redraws the main-screen role when it closes. OnClosePanel
 * also ends the guide. It sends the guide event and calls SetXinshou1(true) on the IsXinshouEvent
 * object. It can show gift 6, then hides the panel and calls SetXinShou2 before the role is
 * redrawn.
 */
using UnityEngine;

public class OpenWLW : MonoBehaviour
{
    public GameObject wlw;
    public InitMain init;
    public GameObject xinshou2;
    public GameObject xinshou3;

    public UpDataWLW updatawlw;
    // Use this for initialization
    void Start()
    {
        // The inspector value of init is replaced with InitMain.Instance, and xinshou3 is taken
        // from the panel when the panel can be created.
        init = InitMain.Instance;
        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        if (panel != null)
        {
            xinshou3 = panel.pXinshou3;
        }
    }

    public void OnOpenPanel()
    {
        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        if (panel != null)
        {

            panel.Show();

        }
        // Hides the main-screen role while the panel is open, then loads the panel data for
        // GengHuanID.
        init.SetJiaoSeActive(false);
        updatawlw.InitWLWData(Player.GetInstance().GengHuanID);
    }

    public void OnClosePanel()
    {
        //新手引导加点‘确定’按钮埋点（GUIDE7）
        SingletonNoMono<SystemCaller>.Instance.OnEvent("useract", "guide", "2");
        SingletonNoMono<SystemCaller>.Instance.EndGuide();

        Debug.Log("Guide Finish!");

        InitMain.Instance._object_xinshou.GetComponent<IsXinshouEvent>().SetXinshou1(true);

        // Gift 6 is shown only when ShouChongLibaoA is set and DropA_Function returns 1, and
        // SetShouChongLibaoA is then called.
        if (Player.GetInstance().ShouChongLibaoA && SingletonNoMono<SystemCaller>.Instance.DropA_Function() == 1)
        {
           

            UIManager.Instance.GiftClick(6);
            Player.GetInstance().SetShouChongLibaoA();

        }



        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        if (panel != null)
        {
            panel.pXinshou4.SetActive(false);
            panel.Hide();

        }
        // Afterwards the role is redrawn. With TaoZhuangKey false, SetJiaoSe does the redraw.
        // Otherwise MainScenetaozhuang picks TaoZhuang or SetJiaoSe2, and both receive the role
        // index NewQieHuanID minus 1001.
        Player.GetInstance().SetXinShou2();
        //判断是否为套装
        if (!Player.GetInstance().TaoZhuangKey)
        {
            init.SetJiaoSe();
        }
        else
        {
            if (Player.GetInstance().MainScenetaozhuang)
            {
                init.TaoZhuang(Player.GetInstance().NewQieHuanID - 1001);
            }
            else
            {
                init.SetJiaoSe2(Player.GetInstance().NewQieHuanID - 1001);
            }
        }
    }


    public void OnClosePanel2()
    {
        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        if (panel != null)
        {

            panel.Hide();

        }
        init.SetJiaoSe();
    }

    //XINSHOU3
    public void OnOpenPanelXinshou()
    {
        // Shows xinshou3 and the panel and hides xinshou2 and the main-screen role; xinshou3 must
        // have been set, either by Start or in the inspector.
        xinshou3.SetActive(true);
        PDRolePanel panel = UIManager.Instance.CreateUIManagerPanel<PDRolePanel>("PDRolePanel");
        if (panel != null)
        {

            panel.Show();

        }
        xinshou2.SetActive(false);
        init.SetJiaoSeActive(false);
    }
}
