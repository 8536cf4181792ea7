/*
 * Controls one round of a level. Awake resets the shared checkpoint count and loads the
 * environment prefab, and Start freezes time and hides the controls. ShowGameButtons unfreezes
 * time, closes the objective dialog and shows the control set for the saved "Controllers" choice.
 * Other scripts end the round through ShowGameOver or ShowGameComplete, which both hide the
 * controls, open their dialog and freeze time again. isGameStarted, isGameComplete and
 * checkPointCount are static, so they are shared and outlive scene loads, which is why Awake and
 * Start reset them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class GameplayScript : MonoBehaviour {

	public GameObject[] GameButtons;
	public static bool isGameStarted;
	public static bool isGameComplete;
	public GameObject leftbutton;
	public GameObject rightButton;
	public GameObject Steer;
	public Text userCashText;
	bool isFinalPointActivated;
	public static int checkPointCount;
	GameObject CheckPoints;
	public float LevelTime;
	float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public GameObject objectiveDailogue;
	public GameObject env;
	public void Awake (){
		// Must be reset on each load because the static keeps its value across scenes;
		// CheckPointHandler increments it and LookAtTarget reads it as a child index.
		checkPointCount = 0;
		
		env = Instantiate(Resources.Load("raceTrackLakeLevel")) as GameObject;
		isFinalPointActivated = false;
		Chartboost.cacheInterstitial (CBLocation.LevelComplete);
	}
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 0f;
		isGameStarted = false;
		isGameComplete = false;
		HideGameButtons ();
		currentTime = LevelTime;
	}
	
	public void HideGameButtons(){
		foreach (GameObject g in GameButtons) {
			g.SetActive (false);
		} 
		
	}
	
	public void ShowGameButtons(){
		Time.timeScale = 1f;
		isGameStarted = true;
		foreach (GameObject g in GameButtons) {
			g.SetActive (true);
		} 
		
		// 0 (tilt) shows no on-screen steering, 1 shows the left and right buttons, and 2 (the
		// default) shows the steering wheel.
		if (PlayerPrefs.GetInt ("Controllers", 2)==0) {
			Steer.SetActive(false);
			leftbutton.SetActive(false);
			rightButton.SetActive(false);
			print ("tilt");
		}
		if (PlayerPrefs.GetInt ("Controllers", 2)==1) {
			Steer.SetActive(false);
			leftbutton.SetActive(true);
			rightButton.SetActive(true);
			print ("button");
		}
		if (PlayerPrefs.GetInt ("Controllers", 2)==2) {
			Steer.SetActive (true);
			leftbutton.SetActive(false);
			rightButton.SetActive(false);
			
			print ("Steer");
		}
		
		
		objectiveDailogue.SetActive (false);
	}
	
	public void ShowGameOver(){
		// Uses the "video" placement when it is ready; otherwise it falls back to the
		// GoogleMobileAdsDemoScript interstitial.
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		} 
		else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		Time.timeScale = 0f;
	}
	
	public void ShowGameComplete () {
		
		//chartboost
		Chartboost.showInterstitial (CBLocation.LevelComplete);
		
		// For example, finishing level 3 with totalLevels 3 stores CurrentLevel 4 and totalLevels
		// 4, which unlocks a fourth button in LevelHandlerScript. Replaying level 1 with
		// totalLevels 5 gives max(2, 5) = 5, so progress never shrinks.
		int level = PlayerPrefs.GetInt ("CurrentLevel" , 1);
		level = level + 1;
		
		PlayerPrefs.SetInt ("CurrentLevel" , level);
		PlayerPrefs.SetInt ("totalLevels" , Mathf.Max (level, PlayerPrefs.GetInt ("totalLevels" , 1)));
		
		isGameComplete = true;
		HideGameButtons();
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0f;
	}
	private string ToMinuteSeconds(float time){
		// The cast applies before the division: 125.7 becomes 125, giving 2 minutes and 5 seconds,
		// shown as "2 : 05".
		int mins = (int)time / 60;
		int seconds = (int)time%60;
		
		//display exactly min:sec
		if (seconds < 10) {
			return mins + " : 0" + seconds;
		} else {
			return mins + " : " + seconds;
		}
	}
	
}
