using UnityEngine;
/// <summary>
/// 控制屏幕上特效的类
/// </summary>
public class TouchEffect : MonoBehaviour
{
    //特效
    public GameObject Toucheffect;

    public RectTransform ToucheffectPartent;
    public Camera MainCamera;

    // Start is called before the first frame update
    void Start()
    {

    }
    public void TouchClick()
    {
        Debug.LogError("TouchClick");
    }

    // Update is called once per frame
    void Update()
    {
        //获取屏幕位置
        if (Input.GetMouseButtonDown(0))
        {
        
            // The effect is positioned in the local space of ToucheffectPartent, so it must be a
            // child of that rect.
            Toucheffect.transform.localPosition = GetPosition();
            //重置特效
            Toucheffect.SetActive(false);
            //开始播放特效
            Toucheffect.SetActive(true);
        }
    }

    private Vector3 GetPosition()
    {
        Vector2 pos;
        //获取本地位置
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ToucheffectPartent, Input.mousePosition, MainCamera, out pos);
        //返回相关坐标
        return pos;
    }
}
