/*
 * At Start, sets the sorting order: a Canvas with override sorting when isUI is true, adding the
 * Canvas if it is missing, or else the order on every child Renderer.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour {

	public int order;//层级数  
	public bool isUI=true;

	// Use this for initialization  
	void Start () {  
		if(isUI)  
		{  
			Canvas canvas = GetComponent<Canvas>();  
			if(canvas == null)  
			{  
				canvas = this.gameObject.AddComponent<Canvas>();  
			}  
			
			canvas.overrideSorting = true;  
			canvas.sortingOrder = order;  
		}  
		else  
		{  
			Renderer[] renders = GetComponentsInChildren<Renderer>();  
			foreach(Renderer render in renders)  
			{  
				render.sortingOrder = order;  
			}  
		}  
	}  
}
