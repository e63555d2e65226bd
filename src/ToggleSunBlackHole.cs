/*
 * Keeps the chosen type of new sun in step with two Toggles. SelectionToggled reads them, sun
 * first, and SetIgnoreNextClick raises the shared flag. Start switches sun on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSunBlackHole : MonoBehaviour {	
	public Toggle sun;
	public Toggle blackHole;

	public Common.TypeOfNewSun selectedType = Common.TypeOfNewSun.SUN;

	void Start() {
		sun.isOn = true;
	}

	// Update is called once per frame
	void Update () {		
	}

	public void SelectionToggled(){
		if (sun.isOn){        
				selectedType = Common.TypeOfNewSun.SUN;
		} else if (blackHole.isOn){            
				selectedType = Common.TypeOfNewSun.BLACKHOLE;
		} 
	}
	
	public void SetIgnoreNextClick(){
		Common.ignoreNextClick = true;
	}
	
}
