using UnityEngine;

public class LookAtTarget : MonoBehaviour {
	public Transform target;	// Object to look at
	public float damping = 6.0f;// How smooth will be the rotation
	public bool smooth = true;	// Reduce rotation ease
	
	// Look at the "target" (if there is one)
	void LateUpdate() {
		// With smooth on, Slerp moves a fraction of the way each frame set by damping, so a higher
		// damping turns faster. With it off, the object snaps to face the target.
		if (target) {
			if (smooth) {
				// Calculate the rotation between this object and target
				Quaternion rotation = Quaternion.LookRotation (target.position - transform.position);
				// Apply it on current object using Lerp
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
			}
			else {
				transform.LookAt (target);
			}
		}
	}
	
	void Start() {
		// Frozen physics rotation keeps the rigidbody from fighting this script's rotation.
		if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().freezeRotation = true;

		// The target is the "CoinParent" child indexed by the checkpoints passed in this level, so
		// that index must be below its child count.
		target = GameObject.Find ("CoinParent").transform.GetChild (GameplayScript.checkPointCount);
	}
	public void ChangeTarget(){
		
		target = GameObject.Find ("CoinParent").transform.GetChild (GameplayScript.checkPointCount);
	}
}
