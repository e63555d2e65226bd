using UnityEngine;


public class LetterBounder : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
    bool done = false;
    // Update is called once per frame
    void Update () {

	}
    /// <summary>
    /// Records only the first trigger contact.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!done && other != null)
        {
            done = true;
        }
    }
}
