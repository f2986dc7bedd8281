/*
 * Calls the HuoDong method on the current Android activity, fetched through the UnityPlayer class,
 * and disposes both Java references afterward.
 */
using UnityEngine;

public class HuoDongButton : MonoBehaviour
{
    public void OnHuoDong()
    {
        using (AndroidJavaClass jcPlayerA = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject joActivity = jcPlayerA.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                joActivity.Call("HuoDong");
            }
        }
    }

}
