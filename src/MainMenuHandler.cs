using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class MainMenuHandler : MonoBehaviour {
	int t;
	void Awake () {
	}

	void Start(){
		
	// Cash starts at 500 for a player with none saved; saved cash stays.
	PlayerPrefs.SetInt ("UserCash" , PlayerPrefs.GetInt ("UserCash" , 500));

}

	
	public void playButtonClicked ( ){
			Application.LoadLevel ("bus Selection");
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			print ("levelLoaded");
	}
}
