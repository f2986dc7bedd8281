using UnityEngine;

/// <summary>
/// A prefab loaded by ObjectLoader; Destroy releases it once it has been instantiated.
/// </summary>
public class ResGameObject
{
    public GameObject pPrefab;

    public ResGameObject(GameObject prefab)
    {
        pPrefab = prefab;
    }

    public void Destroy()
    {
        pPrefab = null;
    }
}
