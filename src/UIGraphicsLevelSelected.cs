using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refreshes the label every tenth Update rather than every frame.
/// </summary>
public class UIGraphicsLevelSelected : MonoBehaviour {
	/// <summary>
	/// Counts this label's Updates, so each label keeps its own refresh cadence.
	/// </summary>
	private int UpdateCounter = 0;
	
	public UIGraphicsLevelSelected (){}
	
	// Update is called once per frame
	void Update () {
		UpdateCounter ++;
		
		if (UpdateCounter < 10)
			return;
		
		UpdateCounter = 0;
		
		GetComponent <Text> ().text = "GRAPHICS\nLEVEL\n" + PlayerPrefsManager.GetGraphicsLevel ();
	}
}
