/*
 * Swaps the login button for an hourglass while sign-in runs, swaps them back when it finishes,
 * and hides the whole frame on success.
 */
using UnityEngine;

public class UIGPGNotLoggedFrame : MonoBehaviour {
	
	public GameObject ButtonLogin = null;
	public GameObject HourGlass = null;
	
		
	public UIGPGNotLoggedFrame () {
	
	}
	public void StartAuthentication () {
		Debug.Log ("SUNW UIGPGFrame.StartAuthentication");
		
		// Both objects default to null and must be assigned before this runs.
		ButtonLogin.SetActive (false);
		HourGlass.SetActive (true);
	}
		                                  	
	public void AuthenticationCompleted (bool result) {
		Debug.Log ("SUNW UIGPGFrame.AuthenticationCompleted " + result);
		
		ButtonLogin.SetActive (true);
		HourGlass.SetActive (false);		
		
		gameObject.SetActive (!result);
	}
}
