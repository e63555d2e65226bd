/*
 * Button handlers that store a graphics level in player prefs and, when a universe object is
 * assigned, call GraphicsLevelChanged on its Universe component. The level is always stored before
 * that call, and with no universe only the preference changes.
 */
using UnityEngine;

public class UIGraphicsSelector : MonoBehaviour {
	
	public GameObject universe  = null;
	
	public UIGraphicsSelector (){}
	
	public void SetGraphicsLevelLow(){
		PlayerPrefsManager.SetGraphicsLevel (Common.GraphicsLevel.LOW);
		
		if (universe != null)
			universe.GetComponent<Universe> ().GraphicsLevelChanged ();
	}
	
	public void SetGraphicsLevelMed(){
		PlayerPrefsManager.SetGraphicsLevel (Common.GraphicsLevel.MEDIUM);
		
		if (universe != null)
			universe.GetComponent<Universe> ().GraphicsLevelChanged ();
	}
	public void SetGraphicsLevelHigh(){
		PlayerPrefsManager.SetGraphicsLevel (Common.GraphicsLevel.HIGH);
		
		if (universe != null)
			universe.GetComponent<Universe> ().GraphicsLevelChanged ();
	}
	public void SetGraphicsLevelAuto(){
		PlayerPrefsManager.SetGraphicsLevel (Common.GraphicsLevel.AUTO);
		
		if (universe != null)
			universe.GetComponent<Universe> ().GraphicsLevelChanged ();
	}
}
