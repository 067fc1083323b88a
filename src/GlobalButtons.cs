/*
 * Moves between scenes by build index for UI buttons and the Escape key. Start shows an
 * interstitial each time scene 1 loads.
 */
using UnityEngine;

public class GlobalButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(Application.loadedLevel==1)
		{
			AdMobeController.ShowInterstitial();
		}
	}
	
	public void NextButton()
	{
		// Does nothing on the last scene in the build.
		if(Application.loadedLevel<Application.levelCount-1)
				Application.LoadLevel(Application.loadedLevel+1);
	}
	
	public void BackButton()
	{
		// Back from scene 3 goes to scene 1 rather than 2; from scene 0 it quits the app.
		if(Application.loadedLevel==3)
		{
			Application.LoadLevel(1);
		}else{
			if(Application.loadedLevel>0)
				Application.LoadLevel(Application.loadedLevel-1);
			else
				Application.Quit();
		}
	}

	public void Reload(){
		Application.LoadLevel(Application.loadedLevel);
	}

	void Update(){
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
	        BackButton();
	    }
	}
}
