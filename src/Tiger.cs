/*
 * A Soldier subclass that adds no members of its own.
 */
using UnityEngine;

public class Tiger : Soldier 
{
}
