/*
 * Shows or hides every object in the _object array together, following one flag.
 */
using UnityEngine;

public class MonsterScale : MonoBehaviour {

    public GameObject[] _object;
    public void SetObjectScale(bool or)
    {
        for (int i = 0; i < _object.Length; i++)
        {
            _object[i].SetActive(or);
        }
    }
}
