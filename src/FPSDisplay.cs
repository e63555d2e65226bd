/*
 * Draws three right-aligned labels near the top of the screen: a smoothed frame time and rate, and
 * the quantum and sun totals read from the Universe component on the assigned object. Update keeps
 * a moving average of the frame duration, and OnGUI turns it into milliseconds and frames per
 * second, drawing only on every second OnGUI call.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    public GameObject universe;

    float deltaTime = 0.0f;

    void Update()
    {
        // Each frame moves the average 10% of the way toward the latest delta; e.g. from 0.020 s,
        // a 0.030 s frame gives 0.021 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    /// <summary>
    /// Static, so one counter is shared by every FPSDisplay instance.
    /// </summary>
    static int OnGUICounter;

    void OnGUI()
    {
        OnGUICounter ++;

        if (OnGUICounter < 2)
            return;

        OnGUICounter = 0;

        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();
        Rect rectFPS = new Rect(0, h * 2 / 100, w, h * 2 / 100);
        Rect rectCore = new Rect(0, h * 5 / 100, w, h * 2 / 100);
        Rect rectSuns = new Rect(0, h * 8 / 100, w, h * 2 / 100);

        style.alignment = TextAnchor.LowerRight;
        style.fontSize = h * 3 / 100;
        style.normal.textColor = new Color(1f, 1f, 11f, 1.0f);

        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;

        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rectFPS, text, style);

        int core = universe.GetComponent<Universe>().GetTotalQuantumsInCore();
        string textCore = string.Format("{0} Quantums", core);
        GUI.Label(rectCore, textCore, style);


        int suns = universe.GetComponent<Universe>().GetTotalSun();
        string textSuns = string.Format("{0} Suns", suns);
        GUI.Label(rectSuns, textSuns, style);
    }
}
