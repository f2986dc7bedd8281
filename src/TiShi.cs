using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On "GoldPosition": the hint that shows how many monsters a skill killed.
/// </summary>
public class TiShi : MonoBehaviour
{
    public GameObject tishi;
    public Text number;

    // Switching the hint off and on restarts its animation when one is already showing.
    public void SetTishiSprite(string str)
    {
        number.text = str;
        tishi.SetActive(false);
        tishi.SetActive(true);
    }
}
