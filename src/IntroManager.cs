/*
 * Drives the title scene's menus. Tapping past the intro leads through optional rate and save
 * prompts to the main menu, and every panel change goes through ShowPanelFlip. GPGManager sign-in
 * is started in Start and reported back through OnActivationCompletedCallback, which updates the
 * logged and not-logged frames, analytics and the stored signed-in flag. Update checks once a
 * second for a lost session. Static flags on Common carry state across scene loads:
 * TapToContinueDone skips the intro, and LoadLevelMenu opens a chapter directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IntroManager : MonoBehaviour {

	/// <summary>
	/// actualState starts at INTRO, the enum's first value, so ShowMenu acts only until one of the
	/// menu paths sets MENU.
	/// </summary>
	private enum State { INTRO, MENU};
	private State actualState;

	public GameObject UniverseCamera;
	public GameObject PanelIntro;
	public GameObject PanelSocial;
	public GameObject PanelFeedback;
	public GameObject PanelMenu;
	public GameObject PanelSinglePlayer;
	public GameObject PanelViaLactea;
	public GameObject PanelNebula;
	public GameObject PanelChristmas;
	public GameObject PanelMultiPlayer;
	public GameObject PanelMultiPlayerGame;
	public GameObject PanelMultiPlayerGameHourGlass;
	public GameObject PanelSetup;
	public GameObject FrameGPGLogged;
	public GameObject FrameGPGNotLogged;
	public GameObject TapText;
	public GameObject Chapter0LevelsContainer;
	public GameObject Chapter1LevelsContainer;
	public Button MultiPlayer;
	public GameObject PanelRate;
	public GameObject PanelSave;
	public GameObject GA;
	int GPGLastLevelLoaded = 0;
	private enum MultiplayerGame { FRIENDS, RANDOM };
    /// <summary>
    /// Set by SetMultiPlayerInvitation or SetMultiplayerRandom before a game-size button calls
    /// MultiplayerGameStart.
    /// </summary>
    private MultiplayerGame gameType = MultiplayerGame.RANDOM;


    // Use this for initialization
    void Start () {

        EnableMultiplayer(false);

        PanelMenu.gameObject.SetActive(false);
		PanelSocial.gameObject.SetActive(false);
		PanelViaLactea.gameObject.SetActive(false);
		PanelSetup.gameObject.SetActive(false);

		// The demo build subscribes no GPG handlers and runs no sign-in; any exception from these
		// GPG calls is swallowed so the menu still opens.
		if (!Common.IsDemoVersion()) {
			try {
				GPGManager.Instance.OnActivationCompleted += OnActivationCompletedCallback;
				GPGManager.Instance.OnRoomConnected += OnRoomConnectedCallback;
				// Automatic sign-in runs when the player was signed in before or has not logged
				// out; after LogoutGPG both are false, so no attempt is made.
				if (PlayerPrefsManager.GetIsGPGSigned() || !PlayerPrefsManager.GetGPGExit())
					StartGPGAuthentication ();

				GPGManager.Instance.GPGLoadLevelPassedAsync ();
			} catch (Exception) {}
		}

		// TapToContinueDone is static, so on returning from another scene the intro is skipped;
		// the full version still passes through ShowMenu and its rate check.
		if (Common.TapToContinueDone) {
			if (Common.IsDemoVersion ())
				ShowMenuAfterRateAndIntroDemo ();
			else {
				ShowMenu ();
				PanelSocial.gameObject.SetActive(true);
			}
		}
		AudioListener.volume = PlayerPrefsManager.GetMute() ? 0f : 1f;
	}


	float timerCheckGPG = 0;
	/// <summary>
	/// Whether the UI may still show the player signed in. Cleared while a sign-in runs, whose
	/// callback sets it from the result.
	/// </summary>
	bool shownSignedIn = true;
	// Update is called once per frame
	void Update () {
		timerCheckGPG += Time.deltaTime;
		// The timer collects frame time and the session check runs at most once a second, after
		// which the timer is reset to 0.
		if (timerCheckGPG >= 1 && !Common.IsDemoVersion ()) {
			timerCheckGPG = 0;
			// A loss of authentication is pushed to the UI frames as a failed activation and
			// clears the stored signed-in flag, once, and not while a sign-in runs.
			if (shownSignedIn && !GPGManager.Instance.GetIsAutentichated ()) {
				OnActivationCompletedCallback (false);
				PlayerPrefsManager.SetIsGPGSigned (false);
			}
		}
	}



	/// <summary>
	/// Raised by GPGManager once a multiplayer room connects; MultiplayerGameStart has already
	/// cleared Common.gameToStartSinglePlayer before this.
	/// </summary>
	void OnRoomConnectedCallback(){
		Application.LoadLevel ("Game");
	}

	public void ShowFeedback () {
		PanelFeedback.SetActive (true);
	}

	public void CancelFeedback () {
		PanelFeedback.SetActive (false);
	}

	public void SendFeedback () {
		try {
			Application.OpenURL("mailto:feedback@studio.example?subject=" + Common.MyEscapeURL("Sun Wars Feedback"));
		} catch (Exception error) {
			Debug.Log ("SUNW Exception sending feedback " + error.Message);
		}
		PanelFeedback.SetActive (false);
	}

	public void DownloadFullVersion() {
		Application.OpenURL ("market://details?id=com.example.app");
	}

	public void ShowFacebook() {
		try {
			float timeStart = Time.timeSinceLevelLoad;
			Application.OpenURL ("fb://page/000000000000000");
			// If OpenURL returns within one second of level time, the web page is opened as well;
			// an exception also falls back to the web page.
			if (Time.timeSinceLevelLoad-timeStart <= 1f) {
				Application.OpenURL ("http://facebook.com/000000000000000");
			}
		}catch (Exception) {
			Application.OpenURL ("http://facebook.com/000000000000000");
		}
	}



	/// <summary>
	/// The result is stored as the signed-in flag, so a failed sign-in clears it as well; the poll
	/// in Update does not report it again.
	/// </summary>
	private void OnActivationCompletedCallback(bool result){
		shownSignedIn = result;
		PlayerPrefsManager.SetIsGPGSigned (result);
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.GPG.ToString (), Common.GAAction.LOGIN.ToString (), result.ToString (), 1);
		}
		// Each frame is updated only when it is assigned and carries its frame component.
		if (FrameGPGLogged != null && FrameGPGLogged.GetComponent<UIGPGLoggedFrame>() != null)
			FrameGPGLogged.GetComponent<UIGPGLoggedFrame>().AuthenticationCompleted (result);
		if (FrameGPGNotLogged != null && FrameGPGNotLogged.GetComponent<UIGPGNotLoggedFrame>() != null)
			FrameGPGNotLogged.GetComponent<UIGPGNotLoggedFrame>().AuthenticationCompleted (result);

		EnableMultiplayer (result);
	}

	/// <summary>
	/// The three save buttons all hide the prompt and bring in the main menu with its entrance
	/// animation. NoSaveThanks also turns the prompt off for good, and SaveNow opens Setup and
	/// starts sign-in.
	/// </summary>
	public void NoSaveThanks(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.SAVE.ToString (), Common.GAAction.SAVENOTHANKS.ToString (), string.Empty, 1);
		}
		PlayerPrefsManager.SetSaveOff (true);
		PanelSave.SetActive (false);
		PanelMenu.gameObject.SetActive(true);
		PanelMenu.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
		actualState = State.MENU;
		ShowSinglePlayer ();
	}

	public void SaveNow(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.SAVE.ToString (), Common.GAAction.SAVEYES.ToString (), string.Empty, 1);
		}
		PanelSave.SetActive (false);
		PanelMenu.gameObject.SetActive(true);
		PanelMenu.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
		actualState = State.MENU;
		ShowSetup ();
		StartGPGAuthentication ();
	}

	public void SaveLater(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.SAVE.ToString (), Common.GAAction.SAVELATER.ToString (), string.Empty, 1);
		}
		PanelSave.SetActive (false);
		PanelMenu.gameObject.SetActive(true);
		PanelMenu.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
		actualState = State.MENU;
		ShowSinglePlayer ();
	}

	/// <summary>
	/// Each call made while not authenticated adds one to the stored counter, and no call adds
	/// anything while signed in. The prompt is due on the third such call unless saving was turned
	/// off, and the counter then resets. Example: counter 2 becomes 3, so the method returns true
	/// and stores 0.
	/// </summary>
	private bool CheckForSaveRequest(){
		if (GPGManager.Instance.GetIsAutentichated ())
			return false;
		PlayerPrefsManager.SetSaveCounter(PlayerPrefsManager.GetSaveCounter()+1);
		if (PlayerPrefsManager.GetSaveOff() || PlayerPrefsManager.GetSaveCounter() < 3) {
			return false;
		} else {
			PlayerPrefsManager.SetSaveCounter (0);
			Debug.Log ("SUNW SaveCounter " + PlayerPrefsManager.GetSaveCounter());
			return true;
		}
	}

	private void ShowSaveRequest(){
		PanelSave.SetActive (true);
	}

	/// <summary>
	/// NoThanks and RateNow turn the rate prompt off for good. RateLater only hides it, so it is
	/// due again five counts later.
	/// </summary>
	public void NoThanks(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.RATE.ToString (), Common.GAAction.RATENOTHANKS.ToString (), string.Empty, 1);
		}
		PlayerPrefsManager.SetRateOff (true);
		PanelRate.SetActive (false);
		ShowMenuAfterRateAndIntro ();
	}

	public void RateNow(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.RATE.ToString (), Common.GAAction.RATEYES.ToString (), string.Empty, 1);
		}
		Application.OpenURL("market://details?id=com.example.app");
		PlayerPrefsManager.SetRateOff (true);
		PanelRate.SetActive (false);
		ShowMenuAfterRateAndIntro ();
	}

	public void RateLater(){
		if (GA != null) {
			GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.RATE.ToString (), Common.GAAction.RATELATER.ToString (), string.Empty, 1);
		}
		PanelRate.SetActive (false);
		ShowMenuAfterRateAndIntro ();
	}

	/// <summary>
	/// The counter grows on every call, even after the prompt is turned off. It is due when the
	/// counter reaches 5, after which it resets to 0. Example: calls one to four return false, and
	/// the fifth returns true.
	/// </summary>
	private bool CheckForRateRequest(){
		PlayerPrefsManager.SetRateCounter(PlayerPrefsManager.GetRateCounter()+1);
		if (PlayerPrefsManager.GetRateOff() || PlayerPrefsManager.GetRateCounter() < 5) {
			return false;
		} else {
			PlayerPrefsManager.SetRateCounter (0);
			Debug.Log ("SUNW RateCounter " + PlayerPrefsManager.GetRateCounter());
			return true;
		}
	}

	private void ShowRateRequest(){
		PanelRate.SetActive (true);
	}

	/// <summary>
	/// Acts only from INTRO. A due rate prompt is shown first, and its buttons carry on into
	/// ShowMenuAfterRateAndIntro.
	/// </summary>
	public void ShowMenu () {
		if (actualState == State.INTRO) {
			if (CheckForRateRequest ()) {
				ShowRateRequest ();
			} else {
				if (Common.IsDemoVersion()) {
					ShowMenuAfterRateAndIntroDemo ();
				} else {
					ShowMenuAfterRateAndIntro ();
				}
			}
		}
	}

	/// <summary>
	/// Demo variant: no social panel and no save prompt, and LoadLevelMenu opens the demo chapter.
	/// </summary>
	private void ShowMenuAfterRateAndIntroDemo() {
		Common.TapToContinueDone = true;
		TapText.SetActive (false);
		PanelIntro.gameObject.SetActive (false);

		if (Common.LoadLevelMenu) {
			actualState = State.MENU;
			ShowChapterDemo();
			Common.LoadLevelMenu = false;
		} else {
			PanelMenu.gameObject.SetActive(true);
			PanelMenu.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
			actualState = State.MENU;
		}
	}

	private void ShowMenuAfterRateAndIntro() {
		Common.TapToContinueDone = true;
		TapText.SetActive (false);
		PanelIntro.gameObject.SetActive (false);
		PanelSocial.gameObject.SetActive (true);

		// The chapter follows progress: below 36 opens chapter 0, and 36 to 71 opens chapter 1.
		// Example: 40 opens chapter 1. At 72 or more neither panel opens. While the save prompt is
		// shown, actualState is left for the save buttons to set. LoadLevelMenu is cleared on both
		// paths.
		if (Common.LoadLevelMenu) {
			if (CheckForSaveRequest()) {
				ShowSaveRequest();
			} else {
				actualState = State.MENU;
				int lastLevelPassed = PlayerPrefsManager.GetLastLevelPassed();
				if (lastLevelPassed < 36) {
					ShowChapter0 ();
				} else if (lastLevelPassed >= 36 && lastLevelPassed < 72) {
					ShowChapter1 ();
				}
			}
			Common.LoadLevelMenu = false;
		} else {
			PanelMenu.gameObject.SetActive(true);
			PanelMenu.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
			actualState = State.MENU;
		}
	}

	public void ShowSinglePlayer() {
		ShowPanelFlip (PanelSinglePlayer, PanelMenu);
	}

	public void ShowSinglePlayerDemo() {
		ShowPanelFlip (PanelViaLactea, PanelMenu);
	}

	/// <summary>
	/// Each threshold overrides the one before it, so the last one reached sets the container's y.
	/// Example for chapter 0: progress 21 gives 70, and anything below 8 keeps -510. For chapter 1,
	/// progress 50 gives 70, and anything below 44 keeps -510.
	/// </summary>
	public void UpdatePositions(int chapter){
		int lastLevelPassed = PlayerPrefsManager.GetLastLevelPassed();
		if (chapter == 0) {
			float y = -510;
			if (lastLevelPassed >= 8)
				y = -380;
			if (lastLevelPassed >= 12)
				y = -200;
			if (lastLevelPassed >= 16)
				y = -70;
			if (lastLevelPassed >= 20)
				y = 70;
			if (lastLevelPassed >= 24)
				y = 250;
			if (lastLevelPassed >= 28)
				y = 380;
			if (lastLevelPassed >= 32)
				y = 510;
			Chapter0LevelsContainer.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, y);
		}


		if (chapter == 1) {
			float y = -510;

			if (lastLevelPassed >= 44)
				y = -200;
			if (lastLevelPassed >= 48)
				y = 70;
			if (lastLevelPassed >= 52)
				y = 100;
			if (lastLevelPassed >= 56)
				y = 250;
			if (lastLevelPassed >= 60)
				y = 380;
			if (lastLevelPassed >= 64)
				y = 510;
			Chapter1LevelsContainer.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, y);
		}
	}

	public void HideSinglePlayer() {
		ShowPanelFlip (PanelMenu, PanelSinglePlayer);
	}

	public void HideChapterDemo() {
		ShowPanelFlip (PanelMenu, PanelViaLactea);
	}

	public void HideChapter0() {
		ShowPanelFlip (PanelSinglePlayer, PanelViaLactea);
	}

	public void HideChapter1() {
		ShowPanelFlip (PanelSinglePlayer, PanelNebula);
	}

	public void HideChristmas() {
		ShowPanelFlip (PanelSinglePlayer, PanelChristmas);
	}

	public void ShowChapterDemo() {
		Debug.Log ("SUNW ShowChapterDemo");
		ShowPanelFlip (PanelViaLactea, PanelSinglePlayer);
	}

	/// <summary>
	/// The flip activates the panel before the Level components are looked up;
	/// GetComponentsInChildren without its includeInactive argument skips inactive objects.
	/// </summary>
	public void ShowChapter0() {
		ShowPanelFlip (PanelViaLactea, PanelSinglePlayer);

		Level[] allChapter0Level = Chapter0LevelsContainer.GetComponentsInChildren<Level>();
		foreach (Level item in allChapter0Level) {
			item.UpdateLock ();
		}

		UpdatePositions (0);
	}

	public void ShowChapter1() {
		ShowPanelFlip (PanelNebula, PanelSinglePlayer);

		Level[] allChapter1Level = Chapter1LevelsContainer.GetComponentsInChildren<Level>();
		foreach (Level item in allChapter1Level) {
			item.UpdateLock ();
		}
		UpdatePositions (1);
	}

	public void ShowChristmas() {
		ShowPanelFlip (PanelChristmas, PanelSinglePlayer);
	}


	private void EnableMultiplayer(bool value) {
		MultiPlayer.interactable = false;
	}

	public void MultiPlayerGame2(){
		MultiplayerGameStart(1,1);
	}

	public void MultiPlayerGame3(){
		MultiplayerGameStart(2,2);
	}

	public void MultiPlayerGame4(){
		MultiplayerGameStart(3,3);
	}

	/// <summary>
	/// The arguments are passed through unchanged, e.g. MultiPlayerGame3 gives 2 opponents and game
	/// type 2. A quick game shows the hourglass until OnRoomConnectedCallback loads the scene.
	/// </summary>
	void MultiplayerGameStart(int numberOfOpponents, int typeOfGame){
		Common.gameToStartSinglePlayer = false;
		Debug.Log ("SUNW IntroManager.MultiplayerGameStart");
		if (gameType == MultiplayerGame.FRIENDS) {
			Debug.Log ("SUNW IntroManager.MultiplayerGameStart InviteFriends");
			GPGManager.Instance.InviteFriends(numberOfOpponents, typeOfGame);
		} else {
			Debug.Log ("SUNW IntroManager.MultiplayerGameStart QuickGame");
			PanelMultiPlayerGameHourGlass.SetActive (true);
			GPGManager.Instance.QuickGame (numberOfOpponents, typeOfGame, true);
		}
	}

	public void SetMultiPlayerInvitation() {
		gameType = MultiplayerGame.FRIENDS;
	}

	public void SetMultiplayerRandom() {
		gameType = MultiplayerGame.RANDOM;
	}

	public void ShowMultiPlayer() {
		ShowPanelFlip (PanelMultiPlayer, PanelMenu);
	}

	public void HideMultiPlayer() {
		ShowPanelFlip (PanelMenu, PanelMultiPlayer);
	}

	public void ShowMultiPlayerGame() {
		ShowPanelFlip (PanelMultiPlayerGame, PanelMultiPlayer);
	}

	public void HideMultiPlayerGame() {
		ShowPanelFlip (PanelMenu, PanelMultiPlayerGame);
	}


	/// <summary>
	/// Exactly one of the two frames is active, chosen from the current authentication.
	/// </summary>
	public void ShowSetup() {
		bool isGPGAuthenticated = GPGManager.Instance.GetIsAutentichated ();
		ShowPanelFlip (PanelSetup, PanelMenu);
		FrameGPGLogged.SetActive(isGPGAuthenticated);
		FrameGPGNotLogged.SetActive(!isGPGAuthenticated);
	}

	/// <summary>
	/// Leaving Setup while not authenticated runs the failed-activation path, which resets the
	/// frames, shownSignedIn and the multiplayer button.
	/// </summary>
	public void HideSetup() {
		if (!GPGManager.Instance.GetIsAutentichated ()) {
			PlayerPrefsManager.SetIsGPGSigned ( false);
			OnActivationCompletedCallback (false);
		}
		ShowPanelFlip (PanelMenu, PanelSetup);
	}

	/// <summary>
	/// shownSignedIn is cleared before ActivateGPG so the Update check does not report a failure
	/// while sign-in is still running.
	/// </summary>
	public void StartGPGAuthentication(){
		shownSignedIn = false;
		FrameGPGNotLogged.GetComponent<UIGPGNotLoggedFrame>().StartAuthentication();
		GPGManager.Instance.ActivateGPG();
	}

	public void ShowLeaderboard(){
		GPGManager.Instance.ShowLeaderboardUI ();
	}

	public void ShowAchievements(){
		GPGManager.Instance.ShowAchievementsUI ();
	}

	/// <summary>
	/// With GPGExit set and the signed flag cleared, Start no longer signs in automatically on
	/// later launches.
	/// </summary>
	public void LogoutGPG(){
		PlayerPrefsManager.SetIsGPGSigned (false);
		PlayerPrefsManager.SetGPGExit (true);
		GPGManager.Instance.SignOut();
	}


	/// <summary>
	/// The panel to open is activated before its Animator is looked up, since
	/// GetComponentInChildren skips inactive objects. The closed panel is not deactivated here; it
	/// only plays its exit animation.
	/// </summary>
	void ShowPanelFlip (GameObject panelToOpen, GameObject panelToClose) {
		panelToOpen.gameObject.SetActive(true);
		panelToClose.GetComponentInChildren<Animator>().Play("UIPanelExit");
		panelToOpen.GetComponentInChildren<Animator>().Play("UIPanelEntrance");
	}

}
