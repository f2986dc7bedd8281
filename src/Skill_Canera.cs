/*
 * Turns the camera, the player UI and two skill UI objects on or off, and moves the camera's
 * height with DOTween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 控制相机以及玩家UI的脚本
/// </summary>
public class Skill_Canera : MonoBehaviour
{
    //摄影机
    public GameObject camera;
    //玩家UI
    public GameObject Player_UI;
    //玩家形态3技能1UI
    public GameObject skill4_3_1;
    //玩家形态3技能2UI
    public GameObject skill4_3_2;

    //是否显示相机
    public void CloseCamera(bool or)
    {
        camera.SetActive(or);
    }
    //是否显示玩家UI
    public void CloseUI(bool or)
    {
        Player_UI.SetActive(or);
    }

    public void SetSkill4_3_1(bool or)
    {
        skill4_3_1.SetActive(or);
    }
    public void SetSkill4_3_2(bool or)
    {
        skill4_3_2.SetActive(or);
    }
    public void StarAction()
    {
        // The target is measured from the camera's height at the moment of the call, so at y=10
        // the camera rises to 15 over 0.5s.
        camera.transform.DOMoveY(camera.transform.position.y+5, 0.5f);
    }
    public void CtarAction()
    {
        // If this runs partway through a rise, for example at y=12, the camera drops to 7 instead
        // of 10.
        camera.transform.DOMoveY(camera.transform.position.y - 5, 0.1f);
    }
}
