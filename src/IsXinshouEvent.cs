using UnityEngine;

/// <summary>
/// Shows or hides the first tutorial prompt of the object it is on.
/// </summary>
public class IsXinshouEvent : MonoBehaviour
{
    public GameObject xinshou1;

    public void SetXinshou1(bool show)
    {
        xinshou1.SetActive(show);
    }
}
