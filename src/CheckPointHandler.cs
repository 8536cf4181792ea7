/*
 * Reveals the children of the "CheckPoints" object one at a time. At start only child 0 is active.
 * Touching a CheckPoint-tagged trigger hides it, activates the next child, publishes the count to
 * GameplayScript.checkPointCount, and has LookAtTarget retarget to the matching child of
 * "CoinParent".
 */
using UnityEngine;

public class CheckPointHandler : MonoBehaviour {

	GameObject  checkPoints;
	int counter;
	// Use this for initialization
	void Awake () {
		checkPoints = GameObject.Find ("CheckPoints");
	}

	
	// Use this for initialization
	void Start () {
		counter = 0;
		hideAllCheckPoint ();
		checkPoints.transform.GetChild (counter).gameObject.SetActive (true);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void hideAllCheckPoint(){
		for (int i = 0; i < checkPoints.transform.childCount; i++) {
			checkPoints.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.GetComponent <Collider> ().tag.Equals ("CheckPoint")) {
			other.gameObject.SetActive(false);
			counter++;
			// counter must stay below the child count of CheckPoints. LookAtTarget uses the same
			// value as a child index of CoinParent, so both parents need matching child counts.
			checkPoints.transform.GetChild(counter).gameObject.SetActive(true);
			GameplayScript.checkPointCount = counter;
			FindObjectOfType<LookAtTarget>().ChangeTarget();
		}


	}
}
