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
		
	// This sets cash to 500 every time this scene starts.
	PlayerPrefs.SetInt ("UserCash" , 500);

}

	
	public void playButtonClicked ( ){
			Application.LoadLevel ("bus Selection");
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			print ("levelLoaded");
	}
}
