/*
 * Runs the main menu. On load it initializes the ad services and may show the rate dialog. It then
 * restores the music and controller choices from PlayerPrefs and schedules an interstitial one
 * second later. Button handlers open and close the settings, exit and rate panels, save new music
 * and controller choices, and load the bus selection scene. The three controller objects always
 * follow one pattern: the option matching the saved "Controllers" value is hidden and the other
 * two are shown, so Start and each option handler must stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class BsicFlowScriptHandler : MonoBehaviour {
	/// <summary>
	/// For example, a saved "Controllers" value of 1 hides isButton and shows isTilt and isSteer.
	/// </summary>
	public GameObject isTilt;
	public GameObject isButton;
	public GameObject isSteer;
	public GameObject musicbutton;
	public GameObject musicOffButton;
	public GameObject ExitDialogue;
	public GameObject RateusDialogue;
	public GameObject settingMenu;
	public bool isBackClicked ;

	void Awake(){

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		// Caches the default-location interstitial here so that showChartBoost, invoked from
		// Start, has one prepared to display.
		Chartboost.cacheInterstitial(CBLocation.Default);
	}

	void Start(){




		// The counter starts at 1 and rises once per Start. The dialog opens on even values while
		// AlreadyRated is 0, so the first launch (1) skips it and the second (2) shows it.
		// rateDialogueShow then sets the flag, which stops later prompts.
		int showRateDialogCounter = PlayerPrefs.GetInt ("ShowRateDialog" ,1);
		int alreadRated = PlayerPrefs.GetInt ("AlreadyRated" );
		if (alreadRated == 0 && showRateDialogCounter % 2 == 0) {
			rateDialogueShow();
		}
	
		showRateDialogCounter++;
		PlayerPrefs.SetInt ("ShowRateDialog", showRateDialogCounter);

		// A value of 0, the default, means music on and 1 means off; musicbutton is the one shown
		// while music plays.
		int musicPref = PlayerPrefs.GetInt ("Music" , 0);

		if (musicPref == 0) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Play ();
			musicbutton.SetActive(true);
			musicOffButton.SetActive(false);
		} else {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Stop ();
			musicbutton.SetActive(false);
			musicOffButton.SetActive(true);
		}

	////////////////////////controller selection
		if (PlayerPrefs.GetInt ("Controllers", 2)==0) {
			isTilt.SetActive(false);
			isButton.SetActive(true);
			isSteer.SetActive(true);
			print ("tilt");
		}
		else if (PlayerPrefs.GetInt ("Controllers", 2)==1) {
			isTilt.SetActive(true);
			isButton.SetActive(false);
			isSteer.SetActive(true);
			print ("BUtton");
		}  
		else if (PlayerPrefs.GetInt ("Controllers", 2)==2) {
			isTilt.SetActive (true);
			isButton.SetActive(true);
			isSteer.SetActive (false);
			print ("Steer");
		}





	  // Invoke delays the interstitial by one second instead of showing it during scene start.
	  Invoke ("showChartBoost", 1f);
	}
	void showChartBoost(){
		Chartboost.showInterstitial (CBLocation.Default);
		Debug.Log ("ad loaded" + CBLocation.Default);
		
	}

	public void playButtonClicked(){
		Application.LoadLevel ("Bus Selection");

	}

	public void settingButtonClicked(){
		settingMenu.SetActive (true);
	}

	public void crossButtonClicked(){
		settingMenu.SetActive (false);
	}


	public void buttonoptionCLicked(){
		isSteer.SetActive (true);
		isTilt.SetActive (true);
		isButton.SetActive (false);
		PlayerPrefs.SetInt ("Controllers", 1);

	}
	
	public void steerOptionCLicked(){
		isSteer.SetActive (false);
		isTilt.SetActive (true);
		isButton.SetActive (true);
		PlayerPrefs.SetInt ("Controllers", 2);	}
	
	public void tiltOptionCLicked(){
		PlayerPrefs.SetInt ("Controllers", 0);
		isSteer.SetActive (true);
		isTilt.SetActive (false);
		isButton.SetActive (true);


	}


	/// <summary>
	/// Turns music off: stops BgMusic, stores 1, and swaps to musicOffButton.
	/// </summary>
	public void musicPlayButtonClicked(){
		GameObject.Find ("BgMusic").GetComponent<AudioSource>().Stop ();
		PlayerPrefs.SetInt ("Music", 1);
		musicbutton.SetActive(false);
		musicOffButton.SetActive(true);
	}

	/// <summary>
	/// Turns music back on by storing 0, and also shows an interstitial through
	/// GoogleMobileAdsDemoScript before replaying BgMusic.
	/// </summary>
	public void musicOffButtonClicked(){
		PlayerPrefs.SetInt ("Music", 0);
		musicbutton.SetActive(true);
		musicOffButton.SetActive(false);
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("BgMusic").GetComponent<AudioSource>().Play ();
	}

	public void MoreAppsClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public void rateDialogueShow(){
		// The flag is set when the dialog is shown, not when the player rates, so "Not now" also
		// counts as rated.
		PlayerPrefs.SetInt ("AlreadyRated" , 1);
		RateusDialogue.SetActive (true);
	}
	public void RateUsButtonClicked(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.extreme.off.road.suv.adventure");
	}
	public void YesButtonClicked(){
		Application.Quit();
	}
	public void NoButtoonClicked(){
		ExitDialogue.SetActive (false);
	}
	public void notNowButtonClicked(){
		RateusDialogue.SetActive (false);
	}
}
