using UnityEngine;

/// <summary>
/// A component with no behaviour; other code may still look for it.
/// </summary>
public class SoldierAI_Skill : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
