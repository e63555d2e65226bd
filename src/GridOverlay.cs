using UnityEngine;


public class GridOverlay : MonoBehaviour {
    public GameObject LineH;
    public int SpaceH;

    public GameObject LineV;
    public int SpaceV;

	// Use this for initialization
	void Start () {
        // Adds 49 copies of each line, 25 on the negative side and 24 on the positive side. Index 0
        // is skipped because the original line sits at the origin.
        for (int i = -25; i < 25; i++)
        {
            if (i != 0)
            {
                GameObject clone =
                (GameObject)Instantiate(LineH, new Vector2(i * SpaceH , 0), LineH.transform.rotation);
                clone.transform.parent = LineH.transform.parent;
            }
        }
        for (int i = -25; i < 25; i++)
        {
            if (i != 0)
            {
                GameObject clone =
                (GameObject)Instantiate(LineV, new Vector2(0, i * SpaceV), LineV.transform.rotation);
                // Vertical clones are also parented under LineH's parent.
                clone.transform.parent = LineH.transform.parent;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {

    }
}
