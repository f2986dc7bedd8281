/*
 * A Soldier variant whose only addition is a Test method that logs.
 */
using UnityEngine;

public class FootMan : Soldier 
{
    public void Test() 
    {
        Debug.Log("test");
    }
}
