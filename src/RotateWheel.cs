/*
 * Spins this object about its X axis at the wheel's speed: rpm / 60 * 360 gives degrees per
 * second, so 120 rpm turns it 720 degrees per second.
 */
using UnityEngine;

public class RotateWheel : MonoBehaviour {
	public WheelCollider wheel;
	// Use this for initialization
	void Start () {
	
	}
	void Update(){
		transform.Rotate(new Vector3(wheel.rpm / 60 * 360 * Time.deltaTime , 0 , 0));
		
	}
	
}
