using UnityEngine;

/// <summary>
/// Two-finger pan, pinch zoom and twist rotate for an orthographic camera.
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class TouchCamera : MonoBehaviour
{
    public GameObject universe;

    public float MIN_ZOOM = 0.5f;
    public float MAX_ZOOM = 10.0f;

    private Vector2?[] oldTouchPositions = {
        null,
        null
    };

    private Vector2 oldTouchVector;
    private float oldTouchDistance;

    void Update()
    {
        // Resetting whenever two fingers are not down makes the next two-finger touch start a
        // fresh gesture instead of jumping from stale positions.
        if (Input.touchCount != 2)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (Input.touchCount == 2)
        {
        	// Camera gestures are suppressed while a game object is selected, leaving two fingers
        	// to the selection; the gesture starts afresh when the selection ends.
        	if ((universe != null) && universe.GetComponent <Universe> ().GetIsSomethingSelected()){
				oldTouchPositions[1] = null;
				return;
			}
			
            // First frame of a gesture only records the baseline; movement starts on the next
            // frame.
            if (oldTouchPositions[1] == null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;

                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            }
            else
            {
                Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);

                Vector2[] newTouchPositions = {
                    Input.GetTouch(0).position,
                    Input.GetTouch(1).position
                };

                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;
				
				// Converts the old midpoint to world units before zoom so the point under the
				// fingers stays fixed once the new midpoint is subtracted below. Sum minus screen
				// size equals twice the offset from centre; size/height scales pixels to
				// half-height units.
				transform.position += transform.TransformDirection((Vector3)
									((Vector2)(((Vector2)(oldTouchPositions[0] + oldTouchPositions[1])) - screen) 
									* GetComponent<Camera>().orthographicSize / screen.y));
				
								
                // Cross product over the magnitude product is the sine of the angle turned;
                // clamping guards Asin against rounding just past ±1.
                transform.localRotation *= Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));
					Common.universeRotation = transform.localRotation;                

				// Fingers moving apart (new distance larger) shrinks the size and zooms in; e.g.
				// 200 to 400 px halves it, within MIN_ZOOM and MAX_ZOOM.
				GetComponent<Camera>().orthographicSize = Mathf.Clamp(GetComponent<Camera>().orthographicSize * oldTouchDistance / newTouchDistance, MIN_ZOOM, MAX_ZOOM);			
								
                // Uses the updated size so the new midpoint maps through the new zoom.
                transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));              

                oldTouchPositions[0] = newTouchPositions[0];
                oldTouchPositions[1] = newTouchPositions[1];
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
            }
        }
    }
}
