/*
 * On a mouse click, sets the shared flag to ignore the next click, switches this object's Toggle
 * on, then records the sun or black-hole toggle as the type of new sun, checking sun first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleIssueHandler : MonoBehaviour {
public Toggle sun;
	public Toggle blackHole;

	public Common.TypeOfNewSun selectedType = Common.TypeOfNewSun.SUN;
	
	void Start () {
		sun.isOn = true;
	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown() {
		Common.ignoreNextClick = true;
		
		if (!gameObject.GetComponent<Toggle>().isOn) {
			gameObject.GetComponent<Toggle>().isOn = true;
		} 
		
		if (sun.isOn){        
				selectedType = Common.TypeOfNewSun.SUN;
		} else if (blackHole.isOn){            
				selectedType = Common.TypeOfNewSun.BLACKHOLE;
		} 
	}
}
