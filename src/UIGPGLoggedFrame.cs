/*
 * Shows its own object when authentication succeeds and hides it when it fails.
 */
using UnityEngine;

public class UIGPGLoggedFrame : MonoBehaviour {
	public UIGPGLoggedFrame () {
		
	}

	public void AuthenticationCompleted (bool result) {
		Debug.Log ("SUNW UIGPGLoggedFrame.AuthenticationCompleted " + result);
		
		gameObject.SetActive (result);
	}
}
