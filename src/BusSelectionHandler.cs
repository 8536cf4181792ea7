/*
 * Runs the bus selection screen as a five-bus carousel, where counter (1 to 5) names the bus
 * shown. Ownership lives in PlayerPrefs keys "Bus{n}Status" (1 means owned), and cash lives in
 * "UserCash", defaulting to 500. busStatus refreshes the buy and select buttons and the price text
 * after each move or purchase. Buying opens either a confirm dialog or a not-enough-cash dialog,
 * and both hide navigation until their Yes, No or OK handler restores it. Selecting an owned bus
 * saves "SelectedBus" and loads level selection.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class BusSelectionHandler : MonoBehaviour {

	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject bus5;
	public GameObject buyButton;
	public GameObject selectbutton;
	int counter;
	public Text busPrice;
	/// <summary>
	/// Indexed by bus number minus 2, because bus 1 is never bought: bus 2 uses busPrices[0] and
	/// bus 5 uses busPrices[3], so at least four entries are needed.
	/// </summary>
	public int[] busPrices;
	public GameObject buyDialogue;
	public GameObject NotEnoughCashDialog;
	public GameObject videoButton;
	int status;
	public Text userCashText;
	GameObject env;
	// Use this for initialization

	void Awake(){
		env = Instantiate(Resources.Load("raceTrackLakeLevel")) as GameObject;
	}
	void Start () {
		// Counter 1 corresponds to bus1 being the visible bus when the screen opens.
		counter = 1;
	int musicPref = PlayerPrefs.GetInt ("Music" , 0);
		
		if (musicPref == 0) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Play ();
		} else {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Stop ();
		}

if (Advertisement.IsReady ()) {
	videoButton.SetActive(true);
		} 
		else {
			videoButton.SetActive(false);
		}

		// Restores normal time, since gameplay dialogs set the time scale to 0.
		Time.timeScale = 1f;


		PlayerPrefs.GetInt("Bus1Status" , 1);
		PlayerPrefs.GetInt("Bus2Status" , 0);
		PlayerPrefs.GetInt("Bus3Status" , 0);
		PlayerPrefs.GetInt("Bus4Status" , 0);
		PlayerPrefs.GetInt("Bus5Status" , 0);



		int usercash = PlayerPrefs.GetInt ("UserCash", 500);
		userCashText.text = usercash + " ";
	}
	
	/// <summary>
	/// The ifs are not chained with else, but counter changes only after all of them, so exactly
	/// one fires: it hides the current bus and shows the next. Bus 5 wraps to 1.
	/// </summary>
	public void rightButtonClicked(){
		if (counter == 1) {	
			bus1.SetActive(false);
			bus2.SetActive(true);
				}
		
		if (counter == 2) {	
			bus2.SetActive(false);
			bus3.SetActive(true);
		}
		if (counter == 3) {	
			bus3.SetActive(false);
			bus4.SetActive(true);
		}
		if (counter == 4) {	
			bus4.SetActive(false);
			bus5.SetActive(true);
		}if (counter == 5) {	
			bus5.SetActive(false);
			bus1.SetActive(true);
		}
		
		if (counter == 5) {
			counter =1;
		}
		else {
			counter++;
		}
		busStatus (counter);
	}
	
	/// <summary>
	/// Mirror of rightButtonClicked: it shows the previous bus, and bus 1 wraps to 5.
	/// </summary>
	public void leftButtonClicked(){
		if (counter == 1) {	
			bus1.SetActive(false);
			bus5.SetActive(true);
		}
		else if (counter == 2) {	
			bus2.SetActive(false);
			bus1.SetActive(true);
		}
		else if (counter == 3) {	
			bus3.SetActive(false);
			bus2.SetActive(true);
		}
		else if (counter == 4) {	
			bus4.SetActive(false);
			bus3.SetActive(true);
		}
		else if (counter == 5) {	
			bus5.SetActive(false);
			bus4.SetActive(true);
		}
		if (counter == 1) {
			counter = 5;
		}
		else {
			counter--;
		}
		busStatus (counter);
	}

	/// <summary>
	/// Bus 1 always shows as owned, whatever its key holds. Other buses show the buy button and
	/// their price for status 0, or "Owned" and the select button for status 1. Any other status
	/// leaves the buttons unchanged.
	/// </summary>
	public void busStatus(int busNo){
		status = PlayerPrefs.GetInt ("Bus" + busNo + "Status");
		if (busNo != 1) {
			if (status == 0) {
				buyButton.SetActive (true);
				selectbutton.SetActive (false);
				busPrice.text = busPrices[busNo-2] + string.Empty;
			} else if (status == 1) {
				buyButton.SetActive (false);
				busPrice.text = "Owned";
				selectbutton.SetActive (true);
			}
		} else if (busNo == 1) {
			buyButton.SetActive(false);
			selectbutton.SetActive(true);
			busPrice.text = "Owned";

		}
	}

	public void buyButtonClicked(){
		int usercash = PlayerPrefs.GetInt ("UserCash", 500);
		// This is reached only for buses 2 to 5, because the buy button is hidden for bus 1 and
		// SelectButtonClicked always selects bus 1. For example, 500 cash against a 1000 price
		// opens the not-enough-cash dialog.
		if( usercash >= busPrices[counter -2 ]){
			buyDialogue.SetActive(true);
			hideLockedButtons();
		}
		else{
			NotEnoughCashDialog.SetActive(true);
			hideLockedButtons();
		}
	}

	public void hideLockedButtons(){
		buyButton.SetActive(false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}
	void ShowLockedButtons(){

		buyButton.SetActive(true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}
	public void OkButtonNotEnoughCash(){
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons ();
	}
	public void NoButtonClickedBuyDialog(){
		buyDialogue.SetActive(false);
		ShowLockedButtons ();
	}
	/// <summary>
	/// Deducts the price without checking cash again; it relies on buyButtonClicked having opened
	/// this dialog only when cash covered the price. For example, 2500 cash and a 2000 price leaves
	/// 500, saved and displayed.
	/// </summary>
	public void YesButtonClickedBuyDialog(){
		buyDialogue.SetActive(false);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		PlayerPrefs.SetInt ("Bus" + counter + "Status" , 1);
		print ("BUs" + counter + "unlocked");
		int usercash = PlayerPrefs.GetInt("UserCash", 500);
		usercash = usercash - busPrices[counter-2];
		PlayerPrefs.SetInt ("UserCash" , usercash);
		userCashText.text = usercash + " ";
		busStatus (counter);
	}
	public void SelectButtonClicked(){
		int status = (PlayerPrefs.GetInt ("Bus" + counter + "Status"));
		// Bus 1 can be selected even if its status key was never written.
		if (status == 1 || counter == 1) {
			PlayerPrefs.SetInt ("SelectedBus", counter);
			print ("Bus" + counter + "Selected" );
			Application.LoadLevel ("LevelSelection");
		} else {
			buyButtonClicked();
		}
	}

	public void ShowAd() {
			if (Advertisement.IsReady ()) {
			// Cash is credited as soon as Show is called, whether or not the ad is watched to the
			// end.
			Advertisement.Show ();
			int usercash = PlayerPrefs.GetInt ("UserCash", 500);
				usercash = usercash + 2000;
				PlayerPrefs.SetInt ("UserCash", usercash);
				userCashText.text = usercash + " ";
		} 
	}

	public void BackButtoClicked(){
		Application.LoadLevel ("MainMenu");
	}



	//////unlockingall

	public void unlockall(){

		// Marks all five buses owned, then updates the UI for the bus on screen directly instead
		// of through busStatus.
		PlayerPrefs.SetInt ("Bus1Status" , 1);
		PlayerPrefs.SetInt ("Bus2Status" , 1);
		PlayerPrefs.SetInt ("Bus3Status" , 1);
		PlayerPrefs.SetInt ("Bus4Status" , 1);
		PlayerPrefs.SetInt ("Bus5Status" , 1);

		selectbutton.SetActive (true);
		buyButton.SetActive (false);
		busPrice.text = "Owned"; 

	}

}
