// Stand-in for the Google Analytics V3 plugin's component: nothing is sent; each screen and event is
// printed as one line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) => Debug.Log("GA screen " + title);

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
        => Debug.Log("GA event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
}
