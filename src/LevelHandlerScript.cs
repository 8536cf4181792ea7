/*
 * Runs the level selection screen. It applies the music setting and restores normal time. It shows
 * a lock on each of the ten level buttons except the first totalLevels. Clicking a level stores it
 * as CurrentLevel and loads "Level{n}".
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelHandlerScript : MonoBehaviour {
	public GameObject[] locks;

	// Use this for initialization
	void Awake () {


	}
	
	// Use this for initialization
	void Start () {
		int musicPref = PlayerPrefs.GetInt ("Music" , 0);

		if (musicPref == 0) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Play ();
		} else {
			GameObject.Find ("BgMusic").GetComponent<AudioSource>().Stop ();
		}
		Time.timeScale = 1f;

		// For example, totalLevels 3 hides locks[0] to locks[2] and leaves locks[3] to locks[9]
		// shown; locks needs ten entries.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels" , 1);
		for (int i = 0; i<10 ;i++) {
			locks[i].SetActive (true);
		}

		for (int i = 0; i<totalLevels && i<10 ;i++) {
			locks[i].SetActive (false);
		}
	}
	public void levelButtonClicked(int levelNo){
		PlayerPrefs.SetInt ("CurrentLevel", levelNo);
		// Requires a "Loading" object with an Image in the scene; enabling it shows that image
		// while the level loads.
		GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel ("Level" + levelNo);
	}

	public void backButtonClicked(){

		Application.LoadLevel ("Bus Selection");
	}
}
