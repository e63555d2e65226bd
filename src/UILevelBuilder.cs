/*
 * Once at Start, logs C# statements that would rebuild the current layout of suns. Each
 * SunDestroyer under Universe is grouped by its LevelBuilderID, from 1 to 4. In each group, the
 * first sun found creates a solar system at its position and the rest are added to it as suns.
 * Positions pass through round025 before being written, and suns with any other LevelBuilderID are
 * left out.
 */
using UnityEngine;
using System.Linq;

public class UILevelBuilder : MonoBehaviour {
	public GameObject Universe = null;

	private void Start () {
		
		string fullText = string.Empty;
		
		bool first = true;
		
		first = true;
		// Group 1 creates system index 0 with flags true, false, false; groups 2 to 4 use indices
		// 1 to 3 with false, true, false.
		foreach (SunDestroyer sun in Universe.GetComponentsInChildren<SunDestroyer>().Where(s => s.LevelBuilderID == 1)){
			string text = string.Empty;
			
			if (first) {
				// The {0}f placeholders format with the current culture, so cultures that use a
				// comma as the decimal separator produce commas.
				text = string.Format ("solarSystem = AddSolarSystem(0, new Vector2({0}f, {1}f), true, false, false);"
							             , round025 (sun.transform.position.x)
							             , round025 (sun.transform.position.y)
							             );
				first = false;
			} else {
				text = string.Format ("solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2({0}f, {1}f));"
							             , round025 (sun.transform.position.x)
							             , round025 (sun.transform.position.y)
							             );
			}
			
			// Appending NewLine puts each generated statement on its own line of the log.
			fullText += text + System.Environment.NewLine;
		}
		
		first = true;
		foreach (SunDestroyer sun in Universe.GetComponentsInChildren<SunDestroyer>().Where(s => s.LevelBuilderID == 2)){
			string text = string.Empty;
			
			if (first) {
				text = string.Format ("solarSystem2 = AddSolarSystem(1, new Vector2({0}f, {1}f), false, true, false);"
			             , round025 (sun.transform.position.x)
			             , round025 (sun.transform.position.y)
			             );
				first = false;
			} else {
				text = string.Format ("solarSystem2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2({0}f, {1}f));"
			             , round025 (sun.transform.position.x)
			             , round025 (sun.transform.position.y)
			             );
			}
			
			fullText += text + System.Environment.NewLine;
		}
		
		first = true;
		foreach (SunDestroyer sun in Universe.GetComponentsInChildren<SunDestroyer>().Where(s => s.LevelBuilderID == 3)){
			string text = string.Empty;
			
			if (first) {
				text = string.Format ("solarSystem3 = AddSolarSystem(2, new Vector2({0}f, {1}f), false, true, false);"
				             , round025 (sun.transform.position.x)
				             , round025 (sun.transform.position.y)
				             );
				first = false;
			} else {
				text = string.Format ("solarSystem3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2({0}f, {1}f));"
				             , round025 (sun.transform.position.x)
				             , round025 (sun.transform.position.y)
				             );
			}
			
			fullText += text + System.Environment.NewLine;
		}
		
		first = true;
		foreach (SunDestroyer sun in Universe.GetComponentsInChildren<SunDestroyer>().Where(s => s.LevelBuilderID == 4)){
			string text = string.Empty;
			
			if (first) {
				text = string.Format ("solarSystem4 = AddSolarSystem(3, new Vector2({0}f, {1}f), false, true, false);"
				             , round025 (sun.transform.position.x)
				             , round025 (sun.transform.position.y)
				             );
				first = false;
			} else {
				text = string.Format ("solarSystem4.GetComponent<SolarSystem>().AddSun(false, true, new Vector2({0}f, {1}f));"
				             , round025 (sun.transform.position.x)
				             , round025 (sun.transform.position.y)
				             );
			}
			
			fullText += text + System.Environment.NewLine;
		}
		
		Debug.Log (fullText);
	}
	
	private float round025 (float value){
		// Truncates toward zero to a multiple of 0.25: 1.3 gives 5.2, then 5, then 1.25, while
		// -1.3 gives -1.25, so negative values move up.
		float ret = ((int)(value * 4)) / 4.0f;
		return ret;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
