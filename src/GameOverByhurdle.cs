/*
 * On the first contact with a Hurdle-tagged trigger, this freezes this object's rigidbody, hides
 * the controls, and moves the camera out of map mode with velocity following off. It then spins
 * the "CoM" transform at 80 degrees per second for four seconds before GameplayScript shows the
 * fail dialog. The ishitted flag keeps later hurdle contacts from repeating this.
 */
using UnityEngine;

public class GameOverByhurdle : MonoBehaviour {
	
	bool ishitted;
	bool isGameOver;
	Transform com;
	void Awake(){
		com = GameObject.Find ("CoM").transform;
		
	}
	void Start () {
		ishitted = false;
		isGameOver = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isGameOver) {
			// isGameOver gates the spin; showGameOver clears it when the four-second Invoke fires.
			com.Rotate(0 , Time.deltaTime *80 ,  0);
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		if (other.GetComponent <Collider> ().tag.Equals ("Hurdle") && !ishitted ) {
			ishitted = true;
			gameObject.GetComponent<Rigidbody>().isKinematic =true;
			FindObjectOfType<GameplayScript>().HideGameButtons();
			gameover ();
			Invoke ("showGameOver" , 4f);
			
		}	
	}
	
	void gameover ()	 	{
		isGameOver = true;
		if (FindObjectOfType <EVP.VehicleCameraController> ().mode == EVP.VehicleCameraController.Mode.Map) {
			FindObjectOfType <EVP.VehicleCameraController> ().mode = EVP.VehicleCameraController.Mode.SmoothFollow;
		}
		FindObjectOfType <EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = false;
		print (com.name);
		
		
		
	}
	void showGameOver(){
		isGameOver = false;
		FindObjectOfType<GameplayScript>().ShowGameOver();
	}
}
