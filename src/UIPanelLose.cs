/*
 * The lose panel shows the constellation name in upper case as its title and plays entrance or
 * exit animations. Exit restores normal time, shows an interstitial ad and loads the Intro scene.
 */
using UnityEngine;
using System;

public class UIPanelLose : MonoBehaviour {		
	public UnityEngine.UI.Text title = null;

	// Use this for initialization
	void Start () {
		if (title != null){
			title.text = Common.constellationToStart.ToString().ToUpper();
		}
	}

	public void Exit(){
		Common.LoadLevelMenu = true;
    
		Time.timeScale = 1;			
		AdMobManager.ShowInterstitial ();
        Application.LoadLevel("Intro");
	}

	public void Hide() {
		GetComponent<Animator> ().Play ("UIPanelPinnedExit");
	}
	
	public void Show() {
		GetComponent<Animator> ().Play ("UIPanelPinnedEntrance");
	}
}
