using UnityEngine;

/// <summary>
/// Loads prefabs and sprites through Resources.
/// </summary>
public static class ObjectLoader
{
    /// <summary>
    /// Null when nothing is found at the path. Loading is synchronous; sync only names it.
    /// </summary>
    public static ResGameObject LoadGameObject(string path, bool sync)
    {
        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            return null;
        }
        return new ResGameObject(prefab);
    }

    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }
}
