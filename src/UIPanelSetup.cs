/*
 * Each Toggle call flips an open flag, which starts false, and plays the matching entrance or exit
 * animation.
 */
using UnityEngine;

public class UIPanelSetup : MonoBehaviour {
	private bool active = false;

	public void Toggle()
    {
		active = !active;
		if (active) {
			GetComponent<Animator>().Play("UIPanelEntrance");
		} else {
			GetComponent<Animator>().Play("UIPanelExit");
		}
	}		
}
