/*
 * Forwards each click on this object's collider, as a world point, to the IMouseHandler on
 * handler. A click is dropped when Common.ignoreNextClick is set, which also clears the flag, or
 * when the pointer is over UI.
 */
using UnityEngine;

public class MouseDown : MonoBehaviour {

    public Camera camera;
    public GameObject handler;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        if (Common.ignoreNextClick)
        {
            Common.ignoreNextClick = false;
            return;
        }
		if (Common.IsPointerOverUIObject ())
			return;
        // Falls back to any camera in the scene, and throws when there is none or no handler is
        // set.
        if (camera == null)
        {
            camera = FindObjectOfType<Camera>();
            if (camera == null)
                throw new System.Exception("No camera set");
        }

        if (handler == null)
            throw new System.Exception("No handler set");

        Vector3 point = camera.ScreenToWorldPoint(Input.mousePosition);
        IMouseHandler h = handler.GetComponent<IMouseHandler>();
        if (h != null)
            h.MouseDown(point);
    }
}
