/*
 * Runs the pause panel. Pausing freezes time, opens the dialog, sets the static isGamePaused flag
 * and shows an ad. Resume, restart and home each restore the time scale and clear the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PauseMenuScript : MonoBehaviour {
	public GameObject pauseDialogue;
	public static bool isGamePaused;
	// Use this for initialization
	void Start () {
		isGamePaused = false;
	}
	
	public void pauseButtonClicked(){
		Time.timeScale = 0f;
		pauseDialogue.SetActive (true);
		isGamePaused =true;
		// Uses the "video" placement when it is ready; otherwise it falls back to the
		// GoogleMobileAdsDemoScript interstitial.
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		} 
		else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	
	}
	
	public void resumeButonClicked(){
		pauseDialogue.SetActive (false);
		Time.timeScale = 1f;
		pauseDialogue.SetActive (false);
		isGamePaused =false;
	}
	
	public void restartButtonClicked(){
		// The time scale is global engine state, so it is reset to 1 here; otherwise the reloaded
		// scene would start frozen.
		Application.LoadLevel ( Application.loadedLevel);
		Time.timeScale = 1f;
		isGamePaused= false;
	}
	
	public void homebuttonclicked(){
		Application.LoadLevel ( "mainMenu");
		Time.timeScale = 1f;
		isGamePaused =false;
	}
}
