/*
 * Stores a unit's life and maximum life, and orders GameObjects by their distance from one fixed
 * Transform, nearest first.
 */
using UnityEngine;
using System.Collections;

public class BattleEntity : MonoBehaviour
{
    public int life = 100;
    public int MaxLife = 100;
}

public class BattleEntityCompareByDist : IComparer 
{
    Transform entTransform = null;

    public BattleEntityCompareByDist(Transform transform) 
    {
        entTransform = transform;
    }

    public int Compare(object x, object y)
    {
        GameObject left = x as GameObject;
        GameObject right = y as GameObject;

        float lDist = Vector3.Distance(entTransform.position, left.transform.position);
        float rDist = Vector3.Distance(entTransform.position, right.transform.position);

        // Distances of 3 for x and 5 for y give -1, so x sorts before y; equal distances give 0.
        if (lDist > rDist)
            return 1;
        else if (lDist < rDist)
            return -1;
        return 0;
    }
}
