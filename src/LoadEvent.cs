/*
 * Hides liad at Start and shows it again half a second later through Invoke.
 */
using UnityEngine;

public class LoadEvent : MonoBehaviour {
    public GameObject liad;

    // Use this for initialization
    void Start () {
        liad.SetActive(false);
        Invoke("Timed",0.5f);
    }

    void Timed()
    {
        liad.SetActive(true);
    }
}
