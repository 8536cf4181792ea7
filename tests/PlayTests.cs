/*
 * Plays the game end to end through Player commands and checks scene objects, saved PlayerPrefs,
 * Time.timeScale and printed output. Each test object sends Console output to its own StringWriter
 * and wipes PlayerPrefs; Play then builds a fresh Player on MainMenu, and Do feeds it more
 * commands. ToShop, ToLevel, Drive and Finish chain the common route from the menu to a finished
 * level. SceneManager, PlayerPrefs and Console are static and shared, so tests must not run in
 * parallel. A new Player does not reset PlayerPrefs, so calling Play twice acts as a relaunch that
 * keeps saved values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays the game through the player's scenes, starting from a player with nothing saved.</summary>
public class PlayTests {
	/// <summary>
	/// Gathers everything printed since the test began, Debug.Log lines from scripts and ad
	/// services included, so Contains checks see all of it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	Player player;

	public PlayTests () {
		Console.SetOut (output);
		// DeleteAll also rewrites the prefs file, so nothing saved by an earlier test carries
		// over.
		PlayerPrefs.DeleteAll ();
	}

	void Play (params string[] commands) {
		player = new Player ();
		Do (commands);
	}

	void Do (params string[] commands) {
		foreach (var c in commands) player.Command (c);
	}

	string Said => output.ToString ();
	/// <summary>
	/// True only for an object active in the hierarchy; a missing or hidden object converts to
	/// false.
	/// </summary>
	static bool Shown (string name) => GameObject.Find (name);
	/// <summary>
	/// Throws if the object is hidden, which fails the test.
	/// </summary>
	static string TextOf (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	static string Scene => Application.loadedLevelName;
	static bool MusicPlaying => GameObject.Find ("BgMusic").GetComponent<AudioSource> ().isPlaying;
	static T Find<T> () where T : Object => Object.FindObjectOfType<T> ();

	void ToShop () => Play ("click BsicFlowScriptHandler.playButtonClicked");

	void ToLevel (int level = 1) {
		ToShop ();
		// Bus1 is owned from the start, so selecting it reaches LevelSelection; the level button
		// then loads that level, and each scene change finishes in the command's own frame.
		Do ("click BusSelectionHandler.SelectButtonClicked", "click LevelHandlerScript.levelButtonClicked " + level);
	}

	void Drive (int level = 1) {
		ToLevel (level);
		// Closes the objective dialog so that time runs and the controls show.
		Do ("click GameplayScript.ShowGameButtons");
	}

	void Finish (int level = 1) {
		Drive (level);
		// wait 4 is long enough for the end spin and the complete dialog, which the finish test
		// sees after 4 seconds but not after 2.
		Do ("enter CheckPoint1", "enter CheckPoint2", "enter CheckPoint3", "wait 1", "enter EndPoint", "wait 4");
	}

	[Fact]
	public void MainMenuStartFollowsThePreferencesAndShowsTheCachedAdAfterASecond () {
		// Music 1 means off, as the music test shows.
		PlayerPrefs.SetInt ("Music", 1);
		Play ();
		Assert.False (MusicPlaying);
		Assert.True (Shown ("MusicOffButton") && !Shown ("MusicButton"));
		// The Player resets the ad state, so readiness shows that this run's MainMenu initialized
		// Unity Ads.
		Assert.True (UnityEngine.Advertisements.Advertisement.IsReady ());
		Assert.DoesNotContain ("Chartboost: interstitial shown at Default", Said);
		// The Default interstitial is not shown at once but within a second, 50 frames.
		Do ("wait 1");
		Assert.Contains ("Chartboost: interstitial shown at Default", Said);
	}

	[Fact]
	public void RateDialogShowsOnEverySecondLaunchUntilShownOnce () {
		Play ();
		Assert.False (Shown ("RateusDialogue"));
		// Launch counts persist in PlayerPrefs across Play calls: the first launch hides the
		// dialog, the second shows it, and once it has been shown it stays hidden on the third and
		// fourth.
		Play ();
		Assert.True (Shown ("RateusDialogue"));
		Play ();
		Play ();
		Assert.False (Shown ("RateusDialogue"));
	}

	[Fact]
	public void SettingsSaveTheControllerAndHideItsButton () {
		// Choosing tilt saves Controllers 0 and hides only that option.
		Play ("click BsicFlowScriptHandler.settingButtonClicked", "click BsicFlowScriptHandler.tiltOptionCLicked");
		Assert.True (!Shown ("TiltOption") && Shown ("ButtonOption") && Shown ("SteerOption"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Controllers"));
		Do ("click BsicFlowScriptHandler.buttonoptionCLicked");
		Assert.True (Shown ("TiltOption") && !Shown ("ButtonOption") && Shown ("SteerOption"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Controllers"));
		Do ("click BsicFlowScriptHandler.steerOptionCLicked");
		Assert.True (Shown ("TiltOption") && Shown ("ButtonOption") && !Shown ("SteerOption"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Controllers"));
		Do ("click BsicFlowScriptHandler.crossButtonClicked");
		Assert.False (Shown ("SettingMenu"));
	}

	[Theory]
	[InlineData (0, "TiltOption", false, false)]
	[InlineData (1, "ButtonOption", false, true)]
	[InlineData (2, "SteerOption", true, false)]
	public void ControllersModeHidesItsMenuOptionAndPicksTheLevelControls (int mode, string option, bool steer, bool buttons) {
		PlayerPrefs.SetInt ("Controllers", mode);
		Play ("click BsicFlowScriptHandler.settingButtonClicked");
		// Exactly the saved mode's option is hidden.
		Assert.Equal (new[] { option }, new[] { "TiltOption", "ButtonOption", "SteerOption" }.Where (o => !Shown (o)));
		Drive ();
		// Mode 2 shows the steering wheel and mode 1 the left and right buttons; tilt shows
		// neither.
		Assert.Equal (steer, Shown ("Steer"));
		Assert.Equal (buttons, Shown ("LeftButton") && Shown ("RightButton"));
	}

	[Fact]
	public void MusicOffStopsAndOnPlaysWithAnInterstitial () {
		// The music button turns music off and saves Music 1; the off button turns it on, saves 0
		// and shows an AdMob interstitial.
		Play ("click BsicFlowScriptHandler.musicPlayButtonClicked");
		Assert.False (MusicPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.True (Shown ("MusicOffButton"));
		Do ("click BsicFlowScriptHandler.musicOffButtonClicked");
		Assert.True (MusicPlaying && Shown ("MusicButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.Contains ("AdMob: interstitial shown", Said);
	}

	[Fact]
	public void RateDialogButtonsOpenTheStoreOrHideIt () {
		Play ();
		// The second launch is the one that shows the rate dialog; only the start of each store
		// address is checked.
		Play ("click BsicFlowScriptHandler.RateUsButtonClicked", "click BsicFlowScriptHandler.MoreAppsClicked");
		Assert.Contains ("Opening address https://play.google.com/store/apps/details?id=", Said);
		Assert.Contains ("Opening address https://play.google.com/store/apps/developer?id=", Said);
		Do ("click BsicFlowScriptHandler.notNowButtonClicked");
		Assert.False (Shown ("RateusDialogue"));
	}

	[Fact]
	public void ExitDialogNoHidesItAndYesQuits () {
		// open shows the hidden exit dialog directly, so that No can be seen to hide it.
		Play ("open ExitDialogue", "click BsicFlowScriptHandler.NoButtoonClicked");
		Assert.False (Shown ("ExitDialogue"));
		Do ("open ExitDialogue", "click BsicFlowScriptHandler.YesButtonClicked");
		// Yes calls Application.Quit, which only sets this flag.
		Assert.True (UnityEngine.SceneManagement.SceneManager.quit);
	}

	[Fact]
	public void PlayOpensTheBusShopAndANewPlayerHas500 () {
		Play ();
		// A player with nothing saved has 500 cash as soon as MainMenu starts.
		Assert.Equal (500, PlayerPrefs.GetInt ("UserCash"));
		Do ("click BsicFlowScriptHandler.playButtonClicked");
		Assert.Equal ("Bus Selection", Scene);
		// A fresh launch shows that MainMenuHandler's play button also reaches the shop, with an
		// AdMob interstitial.
		Play ("click MainMenuHandler.playButtonClicked");
		Assert.Equal ("Bus Selection", Scene);
		Assert.Contains ("AdMob: interstitial shown", Said);
	}

	[Fact]
	public void SavedCashSurvivesTheMainMenu () {
		PlayerPrefs.SetInt ("UserCash", 3500);
		Play ("click BusSelectionHandler.BackButtoClicked");
		Assert.Equal (3500, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void BusShopStartLoadsTheEnvironmentAndShowsCashAndVideo () {
		Play ("click MainMenuHandler.playButtonClicked");
		// (Clone) is the suffix that the host's Instantiate puts on a copy's name.
		Assert.True (Shown ("raceTrackLakeLevel(Clone)") && Shown ("VideoButton"));
		Assert.True (MusicPlaying);
		// The shop writes the cash followed by a space.
		Assert.Equal ("500 ", TextOf ("UserCash"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void BrowsingShowsEachBusWithItsPriceOrOwned () {
		ToShop ();
		Do ("click BusSelectionHandler.rightButtonClicked");
		// Bus2 is not owned, so Buy replaces Select and its price shows.
		Assert.True (Shown ("Bus2") && !Shown ("Bus1") && Shown ("BuyButton") && !Shown ("SelectButton"));
		Assert.Equal ("1000", TextOf ("BusPrice"));
		Do ("click BusSelectionHandler.leftButtonClicked");
		Assert.True (Shown ("Bus1") && !Shown ("BuyButton") && Shown ("SelectButton"));
		Assert.Equal ("Owned", TextOf ("BusPrice"));
	}

	[Fact]
	public void CarouselWrapsBothWays () {
		ToShop ();
		// Left from Bus1 wraps to Bus5, the last of the four prices.
		Do ("click BusSelectionHandler.leftButtonClicked");
		Assert.True (Shown ("Bus5") && !Shown ("Bus1"));
		Assert.Equal ("4000", TextOf ("BusPrice"));
		Do ("click BusSelectionHandler.rightButtonClicked");
		Assert.True (Shown ("Bus1") && !Shown ("Bus5"));
		// Five steps right from Bus1 go round to Bus1 again, with only it shown.
		Do (Enumerable.Repeat ("click BusSelectionHandler.rightButtonClicked", 5).ToArray ());
		Assert.Equal (new[] { "Bus1" }, new[] { "Bus1", "Bus2", "Bus3", "Bus4", "Bus5" }.Where (Shown));
	}

	[Fact]
	public void BuyingWithEnoughCashOwnsTheBusAndTakesItsPrice () {
		PlayerPrefs.SetInt ("UserCash", 1500);
		ToShop ();
		// Bus2 costs 1000, so 1500 leaves 500 once it is bought.
		Do ("click BusSelectionHandler.rightButtonClicked", "click BusSelectionHandler.buyButtonClicked");
		// While the buy dialog is open the arrows and buy button are hidden; No restores them.
		Assert.True (Shown ("BuyDialog") && !Shown ("BuyButton") && !Shown ("LeftButton") && !Shown ("RightButton"));
		Do ("click BusSelectionHandler.NoButtonClickedBuyDialog");
		Assert.True (!Shown ("BuyDialog") && Shown ("BuyButton") && Shown ("LeftButton") && Shown ("RightButton"));
		Do ("click BusSelectionHandler.buyButtonClicked", "click BusSelectionHandler.YesButtonClickedBuyDialog");
		// Bus2Status 1 marks Bus2 as owned, after which Select and Owned return.
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus2Status"));
		Assert.Equal (500, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("500 ", TextOf ("UserCash"));
		Assert.True (Shown ("SelectButton") && Shown ("LeftButton") && !Shown ("BuyButton"));
		Assert.Equal ("Owned", TextOf ("BusPrice"));
	}

	[Theory]
	[InlineData (1000, "BuyDialog")]
	[InlineData (999, "NotEnoughCashDialog")]
	public void CashDecidesBetweenTheBuyAndNotEnoughDialogs (int cash, string dialog) {
		// Cash equal to the 1000 price is enough; one less opens the not-enough dialog.
		PlayerPrefs.SetInt ("UserCash", cash);
		ToShop ();
		Do ("click BusSelectionHandler.rightButtonClicked", "click BusSelectionHandler.buyButtonClicked");
		Assert.True (Shown (dialog) && !Shown (dialog == "BuyDialog" ? "NotEnoughCashDialog" : "BuyDialog"));
		// The same Ok click brings back the buy button and arrows in both cases.
		Do ("click BusSelectionHandler.OkButtonNotEnoughCash");
		Assert.True (Shown ("BuyButton") && Shown ("LeftButton") && Shown ("RightButton"));
	}

	[Fact]
	public void SelectTakesAnOwnedBusToLevelSelectionAndALockedOneToBuy () {
		ToShop ();
		// Selecting the unowned Bus2 with 500 cash opens the not-enough dialog and stays in the
		// shop.
		Do ("click BusSelectionHandler.rightButtonClicked", "click BusSelectionHandler.SelectButtonClicked");
		Assert.True (Shown ("NotEnoughCashDialog"));
		Assert.Equal ("Bus Selection", Scene);
		Do ("click BusSelectionHandler.OkButtonNotEnoughCash", "click BusSelectionHandler.leftButtonClicked", "click BusSelectionHandler.SelectButtonClicked");
		// SelectedBus counts from 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.Equal ("LevelSelection", Scene);
	}

	[Fact]
	public void VideoRewardAdds2000 () {
		ToShop ();
		// The video reward raises 500 to 2500 and updates the label.
		Do ("click BusSelectionHandler.ShowAd");
		Assert.Contains ("Unity Ads: video shown", Said);
		Assert.Equal (2500, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("2500 ", TextOf ("UserCash"));
	}

	[Fact]
	public void UnlockAllOwnsEveryBus () {
		ToShop ();
		// After unlockall, left wraps to Bus5, which can be selected at once.
		Do ("click BusSelectionHandler.unlockall", "click BusSelectionHandler.leftButtonClicked", "click BusSelectionHandler.SelectButtonClicked");
		Assert.All (Enumerable.Range (1, 5), n => Assert.Equal (1, PlayerPrefs.GetInt ("Bus" + n + "Status")));
		Assert.Equal (5, PlayerPrefs.GetInt ("SelectedBus"));
	}

	[Fact]
	public void BackReturnsToTheMainMenu () {
		ToShop ();
		Do ("click BusSelectionHandler.BackButtoClicked");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelSelectionUnlocksTheFirstTotalLevels () {
		// totalLevels 3 leaves Lock1 to Lock3 hidden and Lock4 to Lock10 shown.
		PlayerPrefs.SetInt ("totalLevels", 3);
		ToShop ();
		Do ("click BusSelectionHandler.SelectButtonClicked");
		Assert.Equal (new[] { 4, 5, 6, 7, 8, 9, 10 }, Enumerable.Range (1, 10).Where (n => Shown ("Lock" + n)));
		Assert.True (MusicPlaying);
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (11, 11)]
	public void LocksFollowTotalLevelsWithinTen (int totalLevels, int firstLocked) {
		// With nothing saved only Level1 is open, so locks 2 to 10 show; 11, above the ten levels,
		// opens every level and shows no lock, since Range(11, 0) is empty.
		if (totalLevels > 0) PlayerPrefs.SetInt ("totalLevels", totalLevels);
		ToShop ();
		Do ("click BusSelectionHandler.SelectButtonClicked");
		Assert.Equal (Enumerable.Range (firstLocked, 11 - firstLocked), Enumerable.Range (1, 10).Where (n => Shown ("Lock" + n)));
	}

	[Fact]
	public void LevelButtonShowsLoadingAndOpensItsLevel () {
		ToShop ();
		Do ("click BusSelectionHandler.SelectButtonClicked");
		// Taken before the click because loading Level4 clears the scene's objects, after which
		// Find would miss it; the component object itself keeps its enabled value.
		var loading = GameObject.Find ("Loading").GetComponent<Image> ();
		Do ("click LevelHandlerScript.levelButtonClicked 4");
		Assert.True (loading.enabled);
		// CurrentLevel holds the level number, 4 here.
		Assert.Equal (4, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("Level4", Scene);
		// The level screen's back button returns to the shop.
		Play ("click MainMenuHandler.playButtonClicked", "click BusSelectionHandler.SelectButtonClicked", "click LevelHandlerScript.backButtonClicked");
		Assert.Equal ("Bus Selection", Scene);
	}

	[Fact]
	public void LevelWaitsBehindTheObjectiveDialog () {
		ToLevel ();
		// A level opens paused behind the objective dialog.
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shown ("ObjectiveDialog") && !Shown ("PauseButton") && !Shown ("Steer"));
		Do ("click GameplayScript.ShowGameButtons");
		Assert.Equal (1f, Time.timeScale);
		// With no Controllers saved, the steering wheel shows and the buttons do not, unlike a
		// saved 0 in the controllers theory.
		Assert.True (!Shown ("ObjectiveDialog") && Shown ("PauseButton") && Shown ("Steer") && !Shown ("LeftButton"));
	}

	[Fact]
	public void CheckpointsShowOneAtATimeAndTheArrowFollowsTheirCoins () {
		Drive ();
		// Entering CheckPoint2 out of turn changes nothing: CheckPoint1 stays shown and the arrow
		// keeps Coin1.
		Do ("enter CheckPoint2");
		Assert.True (Shown ("CheckPoint1") && !Shown ("CheckPoint2"));
		var arrow = Find<LookAtTarget> ();
		Assert.Equal ("Coin1", arrow.target.name);
		// After CheckPoint1 the next point shows, and two seconds of frames let the arrow turn
		// until its yaw matches the direction to Coin2 within a degree.
		Do ("enter CheckPoint1", "wait 2");
		Assert.True (!Shown ("CheckPoint1") && Shown ("CheckPoint2"));
		Assert.Equal ("Coin2", arrow.target.name);
		Assert.Equal (Quaternion.LookRotation (arrow.target.position - arrow.transform.position).eulerAngles.y, arrow.transform.rotation.eulerAngles.y, 1);
		Do ("enter CheckPoint2", "enter CheckPoint3");
		// After CheckPoint3 the end point shows and the arrow aims at Coin4.
		Assert.True (Shown ("EndPoint") && !Shown ("CheckPoint3"));
		Assert.Equal ("Coin4", arrow.target.name);
	}

	[Fact]
	public void ArrowStartsAtTheFirstCoinWhateverAnEarlierRunLeft () {
		Drive ();
		// Restart reloads Level1, and the arrow is back on Coin1 with CheckPoint1 shown even
		// though it was passed before.
		Do ("enter CheckPoint1", "click PauseMenuScript.restartButtonClicked");
		Assert.Equal ("Coin1", Find<LookAtTarget> ().target.name);
		Assert.True (Shown ("CheckPoint1"));
	}

	[Fact]
	public void WheelsTurnByTheirRpm () {
		Drive ();
		Do ("rpm 20", "wait 0.5");
		// The rpm command runs one frame and wait 0.5 runs 25, so 26 frames of 0.02 s make 0.52 s;
		// 20 rpm is 120 degrees a second, which gives 62.4 degrees about x.
		Assert.All (Enumerable.Range (1, 4), n => Assert.Equal (20 / 60f * 360 * 0.52f, GameObject.Find ("Wheel" + n).transform.rotation.eulerAngles.x, 1));
	}

	[Fact]
	public void HurdleCrashSpinsThenFailsWithAnAd () {
		Drive ();
		Do ("enter Hurdle", "wait 2");
		var camera = Find<EVP.VehicleCameraController> ();
		// The crash freezes the bus and hides the controls.
		Assert.True (Find<Rigidbody> ().isKinematic && !Shown ("PauseButton"));
		Assert.True (camera.mode == EVP.VehicleCameraController.Mode.SmoothFollow && !camera.smoothFollowSettings.followVelocity);
		// Enter plus wait 2 is 101 frames, or 2.02 s, so a spin of 80 degrees a second reaches
		// 161.6 degrees of yaw.
		Assert.Equal (80 * 2.02f, GameObject.Find ("CoM").transform.rotation.eulerAngles.y, 1);
		Assert.False (Shown ("GameFailDialog"));
		Do ("wait 2");
		// The fail dialog appears between 2.02 and 4.02 s after the crash.
		Assert.True (Shown ("GameFailDialog"));
		// Level fills levelFailPrice with zeros, and the test expects a reward of 0.
		Assert.Equal ("0", TextOf ("FailRewardText"));
		Assert.Contains ("Unity Ads: video shown", Said);
		// Time stops under the dialog; Home later sets it back to 1.
		Assert.Equal (0f, Time.timeScale);
		Do ("click GameOverScript.Restart");
		Assert.Equal ("Level1", Scene);
		Assert.True (Shown ("ObjectiveDialog"));
		// wait 4 lets the second crash reach its dialog before Home is clicked.
		Do ("click GameplayScript.ShowGameButtons", "enter Hurdle", "wait 4", "click GameOverScript.Home");
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void FinishSpinsThenCompletesWithTheReward () {
		Drive ();
		// Finishing spins the bus the same way a crash does.
		Do ("enter CheckPoint1", "enter CheckPoint2", "enter CheckPoint3", "wait 1", "enter EndPoint", "wait 2");
		Assert.True (Find<Rigidbody> ().isKinematic && !Shown ("PauseButton") && !Shown ("GameCompleteDialog"));
		Assert.Equal (80 * 2.02f, GameObject.Find ("CoM").transform.rotation.eulerAngles.y, 1);
		Do ("wait 2");
		// Level1 pays 1500: cash goes from 500 to 2000, and CurrentLevel and totalLevels move on
		// to 2.
		Assert.Equal ("1500", TextOf ("RewardText"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels"));
		Assert.Contains ("Chartboost: interstitial shown at Level Complete", Said);
		Assert.Equal (0f, Time.timeScale);
		Do ("click GameCompletehanlder.restart");
		Assert.Equal ("Level1", Scene);
		Finish ();
		Do ("click GameCompletehanlder.Home");
		Assert.Equal ("MainMenu", Scene);
	}

	[Theory]
	[InlineData (3, "Level4")]
	[InlineData (10, "MainMenu")]
	public void NextOpensTheNextLevelOrAfterTheLastTheMainMenu (int level, string next) {
		Finish (level);
		// Next after Level3 opens Level4; after Level10 there is no next level, so it returns to
		// MainMenu.
		Do ("click GameCompletehanlder.Next");
		Assert.Equal (next, Scene);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartOrHomeLeaveIt () {
		Drive ();
		// Pausing stops time, shows the dialog and plays a Unity video.
		Do ("click PauseMenuScript.pauseButtonClicked");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shown ("PauseDialog"));
		Assert.Contains ("Unity Ads: video shown", Said);
		Do ("click PauseMenuScript.resumeButonClicked");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Shown ("PauseDialog"));
		// Restart from the pause menu reloads Level1 back to the objective dialog.
		Do ("click PauseMenuScript.pauseButtonClicked", "click PauseMenuScript.restartButtonClicked");
		Assert.True (Scene == "Level1" && Shown ("ObjectiveDialog"));
		Do ("click PauseMenuScript.pauseButtonClicked", "click PauseMenuScript.homebuttonclicked");
		Assert.Equal ("MainMenu", Scene);
		// Going home from pause restores the time scale.
		Assert.Equal (1f, Time.timeScale);
	}
}
