/*
 * Button whose ShowAndHide toggles a direct child named Img instead of its own GameObject, looking
 * that child up once and caching it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 拥有一个子节点的按钮
/// </summary>
public class CarUIButton2 : CarUIButton
{
    const string ImgName = "Img";
    public Transform ChildImg;
    public override void ShowAndHide(bool flag)
    {
        if (null == ChildImg)
        {
            ChildImg = transform.Find(ImgName);
        }
        ChildImg.gameObject.SetActive(flag);
    }
}
