/*
 * Component whose OnEnable hook exists but runs no code when the object is enabled.
 */
using UnityEngine;

public class LibaoShow : MonoBehaviour {

    void OnEnable()
    {  
    }
}
