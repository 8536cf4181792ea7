/*
 * Runs the level-failed panel. It freezes time, zeroes the first ten levelFailPrice entries and
 * writes the entry for the loaded scene, "Level1" to "Level10", into cashText. Home and Restart
 * restore the time scale before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {
	public Text cashText;
	public int[] levelFailPrice;
	 
	// Use this for initialization
	void Start () {
		Time.timeScale = 0f;
		// levelFailPrice needs at least ten entries. Every one is set to 0 here, so the text shows
		// 0 for each level whatever the inspector holds.
		for (int i = 0; i<10 ;i++) {
			levelFailPrice[i] = 0;
		}
		GetLevelFailPrice ();
	}
	
	public void Home (){
		Time.timeScale =1f;
		Application .LoadLevel ("MainMenu");
		
	}
	
	public void Restart (){
		Time.timeScale =1f;
		Application .LoadLevel ( Application.loadedLevel);
	}
	

	
	/// <summary>
	/// Scene "Level{n}" maps to index n - 1, for example "Level7" to levelFailPrice[6]. Any other
	/// scene name leaves cashText unchanged.
	/// </summary>
	void GetLevelFailPrice(){
		if (Application.loadedLevelName == "Level1") {
			cashText.text = string.Empty + levelFailPrice[0];
		} else if (Application.loadedLevelName == "Level2") {
			cashText.text = string.Empty + levelFailPrice[1];
		} else if (Application.loadedLevelName == "Level3") {
			cashText.text = string.Empty + levelFailPrice[2];
		} else if (Application.loadedLevelName == "Level4") {
			cashText.text = string.Empty + levelFailPrice[3];
		} 
		else if (Application.loadedLevelName == "Level5") {
			cashText.text = string.Empty + levelFailPrice[4];
		} 
		else if (Application.loadedLevelName == "Level6") {
			cashText.text = string.Empty + levelFailPrice[5];
		} 
		else if (Application.loadedLevelName == "Level7") {
			cashText.text = string.Empty + levelFailPrice[6];
		} 
		else if (Application.loadedLevelName == "Level8") {
			cashText.text = string.Empty + levelFailPrice[7];
		} 
		else if (Application.loadedLevelName == "Level9") {
			cashText.text = string.Empty + levelFailPrice[8];
		} 
		else if (Application.loadedLevelName == "Level10") {
			cashText.text = string.Empty + levelFailPrice[9];
		} 
		
	}
}
