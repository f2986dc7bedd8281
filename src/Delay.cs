/*
 * Hides its GameObject and all children on Start, then shows them again delayTime seconds later.
 */
using UnityEngine;

public class Delay : MonoBehaviour {
	public float delayTime = 1f;
	// Use this for initialization
	void Start () {
		gameObject.SetActiveRecursively(false);
		Invoke("DelayFunc", delayTime);
	}
	
	void DelayFunc(){
		gameObject.SetActiveRecursively(true);
	}
}
