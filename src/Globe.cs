/*
 * Static fields for a list panel and its count, index, offset and name.
 */
using UnityEngine;

public class Globe : MonoBehaviour
{
    public static GameObject ListPanel;

    public static int list_count=0;

    public static int list_currentIndex=0;

    public static int list_offset=0;
    
    public static string list_go_name;
}
