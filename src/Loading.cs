using UnityEngine;
using UnityEngine.UI;
using System.Collections;

 public class Loading : MonoBehaviour
{

	public Slider progress;//进度条  
	public Text progressValue;//进度值  

	AsyncOperation op;
	
	// Use this for initialization
	void Start ()
	{      
        // Loads whichever scene name was stored in loadingname before this scene opened.
        op = Application.LoadLevelAsync(Player.GetInstance().loadingname);
		StartCoroutine(LoadingScene());
	}
    //设置进度  
    void setProgressValue(int value)
    {
        // Maps 0–100 onto the slider's 0–1 range, e.g. 45 becomes 0.45.
        progress.value = value * 0.01f;
        progressValue.text = value + "%";
    }
	//更新加载进度  
	 IEnumerator LoadingScene()  
	{
	
		int displayProgress = 0;
		int toProgress = 0;
		// Holds activation back so the bar can reach 100 before the scene switches.
		op.allowSceneActivation = false;  
	
		//这里当progress为0.9f的时候加载完毕  
		while (op.progress < 0.9f) 
        {  
	  
			toProgress = (int)(op.progress * 100);  
	
			// Advances one percent per frame toward real progress, e.g. progress 0.45 gives 45
			// steps.
			while (displayProgress < toProgress)
            {  
				++displayProgress;
				setProgressValue(displayProgress);
				yield return new WaitForEndOfFrame();  
            }  
			yield return null;
        }

		toProgress = 100;  
	
		while (displayProgress < toProgress)
        {  
			++displayProgress;  
			setProgressValue(displayProgress);  
		
			yield return new WaitForEndOfFrame();  
        }  
		op.allowSceneActivation = true;//true 加载下一个场景  
	}  
}
