/*
 * Takes screenshots on timers set up in Start. While SaveTimeLapse is set, TimeLapse writes
 * numbered TL files every 0.1 s after a 1 s delay. Snapshot runs every 5 s and writes one image
 * named after the constellation once SaveSnapshot and SaveConstellationSnapshot are both set.
 */
using UnityEngine;
using System.IO;

public class Snapshotter : MonoBehaviour {
	private bool firstSnapshot = false;
	private int fileID = 0;
	private int timeLapseID = 0;

	public bool SaveSnapshot = false;
	public bool SaveConstellationSnapshot = false;
	public bool SaveTimeLapse = false;

	public bool OverrideConstellation = false;
	public string OverrideConstellationName;

	
	private void Start(){
		InvokeRepeating("Snapshot", 5.0f, 5.0f);
		InvokeRepeating("TimeLapse", 1.0f, 0.1f);
	}
	
	private void TimeLapse(){
		if (!SaveTimeLapse)
			return;
		
		// Skips numbers whose file already exists, so earlier captures are kept; e.g. with TL1 and
		// TL2 present, the next file is TL3.
		do {
			timeLapseID++;
		} while (File.Exists("TL" + timeLapseID + ".png"));	
		
		Application.CaptureScreenshot("TL" + timeLapseID + ".png");
	}

	private void Snapshot (){
		if (!SaveSnapshot)
			return;
		
		if (!firstSnapshot && SaveConstellationSnapshot){
			if (!OverrideConstellation)
				OverrideConstellationName = Common.constellationToStart.ToString().ToLower ();
			
			Application.CaptureScreenshot (OverrideConstellationName + ".png");
			// After the first capture, no further constellation images are taken for the rest of
			// this component's life.
			firstSnapshot = true;
		}
	}
}
