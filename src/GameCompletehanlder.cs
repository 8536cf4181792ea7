/*
 * Runs the level-complete panel. On start it freezes time and shows and banks a fixed 1500 cash
 * prize. Its buttons restore time and then load the main menu, the next level or the current scene
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompletehanlder : MonoBehaviour {
	public Text userCashText;
	void Start () {
		
		Time.timeScale = 0f ;
		GetLevelWinPrice (1500);
		
	}

	public void Home (){
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
		
	}
	
	public void Next (){
		Time.timeScale = 1f;
		int level = PlayerPrefs.GetInt ("CurrentLevel");
		// GameplayScript.ShowGameComplete has already incremented CurrentLevel, so it names the
		// next level. For example, finishing Level3 leaves 4 and loads "Level4"; values above 10
		// return to the menu.
		if (level > 10) {
			Application.LoadLevel ("MainMenu");
			
		}
		else Application .LoadLevel ("Level" + level);
		
	}
	
	public void restart (){
		Application .LoadLevel ( Application.loadedLevel);
		Time.timeScale =1f;
	}
	
	void GetLevelWinPrice(int cashPrice){
			userCashText.text = string.Empty + cashPrice;
			// Adds the prize to saved cash, which starts at 500 when none is stored.
			int userCash = PlayerPrefs.GetInt ("UserCash", 500);
			userCash = userCash + cashPrice;
			PlayerPrefs.SetInt ("UserCash" , userCash);
		
	}
}
