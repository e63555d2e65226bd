using UnityEngine;

//< summary> -- record event messages to google analytics. This script should be attached to Event gameObject. -- </summary> 
public class GoogleAnalyticsScript : MonoBehaviour
{
    //<summary> -- Specify a google analytics object in inspector. This is used to record messages to the google developer console -- </summary>
    public GoogleAnalyticsV3 ga;

    // Use this for initialization
    void Start()
    {
        if (ga != null)
        {
            // Screen name is the scene name plus the starting constellation, e.g. "Game ARIES".
            string screen =Application.loadedLevelName+" "+Common.constellationToStart.ToString();

            ga.LogScreen(screen);
        }
    }

    public void LogEvent(string eventCategory , string eventAction , string eventLabel , float value)
    {
        if(ga != null)
        {
            // The value is truncated to a whole number, e.g. 2.7 becomes 2.
            ga.LogEvent(eventCategory, eventAction, eventLabel, (long)value);
        }
    }
}
