/*
 * The menu panel's open state is a flag flipped by Toggle, which plays the entrance or exit
 * animation and hides or shows the pinned power panel to match. Pin and ZeroCamera both end by
 * calling Toggle. Exit flags a return to the menu, may post the tutorial achievement, shows an ad,
 * restores time and loads Intro.
 */
using UnityEngine;

public class UIPanelMenu : MonoBehaviour {
	public Camera UniverseCamera;
	public GameObject PinnedPanel;
	
	public bool unlockAchievementTutorial = false;
	 
	private bool active = false;

	public void Pin() {		
		PinnedPanel.GetComponent<UIPowerShower>().Show(true);
		
		PlayerPrefsManager.SetPinPowerFrame(true);
		
		Toggle();
	}

	public void Exit(){
		
		Common.LoadLevelMenu = true;

		if (unlockAchievementTutorial)
			GPGManager.Instance.Post_achievement_tutorial ();

		AdMobManager.ShowInterstitial ();

		// Time.timeScale is global and carries across scene loads, so it is reset to 1 before
		// Intro loads.
		Time.timeScale = 1;	
        Application.LoadLevel("Intro");
	}

	public void Toggle() {
		active = !active;
		if (active) {
			GetComponent<Animator> ().Play ("UIPanelEntrance");
			if (PinnedPanel != null){
				PinnedPanel.GetComponent <UIPowerShower>().TempHide ();
			}
		} else {
			GetComponent<Animator> ().Play ("UIPanelExit");
			if (PinnedPanel != null){
				PinnedPanel.GetComponent <UIPowerShower>().TempShow ();
			}
				
		}
	}

	/// <summary>
	/// Reloads the scene in play (the level or the tutorial), keeping whatever Time.timeScale is set.
	/// </summary>
	public void RestartLevel() {
        Application.LoadLevel(Application.loadedLevelName);
	}

	public void ZeroCamera() {
		UniverseCamera.transform.eulerAngles = new Vector3(0, 0, 0);
		// Centers x and y while keeping the camera's z, so its depth from the scene is unchanged.
		UniverseCamera.transform.position = new Vector3 (0, 0, UniverseCamera.transform.position.z);
		UniverseCamera.orthographicSize = Common.ORTO_SIZE_DEFAULT;
		Toggle ();
	}
		
	public void WinDebug() {
		FindObjectOfType<Universe>().debugWinner = true;
	}
}
