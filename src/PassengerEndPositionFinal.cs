using UnityEngine;

/// <summary>
/// The level ends when the player reaches this trigger.
/// </summary>
public class PassengerEndPositionFinal : MonoBehaviour {
	
	public GameObject levelComplete;
	bool isGamecomplete;
	Transform com;
	// Use this for initialization
	void Awake () {
		
		
	}
	
	// Use this for initialization
	void Start () {
		
		isGamecomplete = false;
		// The short delay lets "CoM" exist before it is looked up, so the Update spin only uses it
		// after the game is complete.
		Invoke ("findcom" , 0.03f);
	}
	
	void findcom(){
		com = GameObject.Find ("CoM").transform;
		
	}
	// Update is called once per frame
	void Update () {
		if (isGamecomplete) {
			com.Rotate(0 , Time.deltaTime *80 ,  0);
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		// The vehicle's Rigidbody is expected two levels above the collider that enters the
		// trigger.
		if (other.GetComponentInChildren <Collider> ().tag.Equals ("Player")) {
			other.transform.parent.parent.gameObject.GetComponent<Rigidbody>().isKinematic =true;
			FindObjectOfType<GameplayScript>().HideGameButtons();
			gamecomplete ();
			// The 4 second spin plays first, then the complete dialog appears, which advances
			// CurrentLevel.
			Invoke ("showGameComplete" , 4f);
		}
	}
	
	void gamecomplete ()	 	{
		print ("here!");
		isGamecomplete = true;
		if (FindObjectOfType <EVP.VehicleCameraController> ().mode == EVP.VehicleCameraController.Mode.Map) {
			FindObjectOfType <EVP.VehicleCameraController> ().mode = EVP.VehicleCameraController.Mode.SmoothFollow;
		}
		FindObjectOfType <EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;
		
		
		
	}
	void showGameComplete(){
		isGamecomplete = false;
		// Deactivating this object once the spin is over stops it from triggering a second time.
		gameObject.SetActive(false);
		FindObjectOfType<GameplayScript>().ShowGameComplete();
	}
}
