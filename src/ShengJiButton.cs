/*
 * Hides the assigned panel and sets Time.timeScale back to 1, which resumes normal game time.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 控制升级界面中的按钮脚本
/// </summary>
public class ShengJiButton : MonoBehaviour
{
    public GameObject Panel;

    public void Button()
    {
        Panel.SetActive(false);
        Time.timeScale = 1;
    }
}
