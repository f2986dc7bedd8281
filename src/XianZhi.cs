/*
 * Keeps the start button disabled for 0.3 seconds after Start, then enables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class XianZhi : MonoBehaviour
{
    public Button kaishi;

    private void Start()
    {
        kaishi.interactable = false;
        // Invoke calls True by name after 0.3 seconds.
        Invoke("True", 0.3f);
    }

    private void True()
    {
        kaishi.interactable = true;
    }
}
