using UnityEngine;

public class SelectorBack : MonoBehaviour
{
    public GameObject LevelRed;
    public GameObject LevelGreen;


	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// A value of 1 gives 0° and 0 gives 90°, so 0.5 gives 45°. Red is mirrored by 180° about Y.
    /// </summary>
    public void SetRed(float value)
    {
        LevelRed.transform.localEulerAngles = new Vector3(0, 180, (1-value)*90);
        
    }

    public void SetGreen(float value)
    {
       LevelGreen.transform.localEulerAngles = new Vector3(0,0, (1-value)*90);
    }
}
