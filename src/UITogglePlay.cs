/*
 * Pauses by storing the current time scale and setting it to zero; resuming restores that scale
 * and toggles the menu panel.
 */
using UnityEngine;

public class UITogglePlay : UIToggleStatus
{
    public GameObject UIPanelMenu;
    float timeScaleBeforePause;
    public void Toggle()
    {
        base.Toggle();

        if (Time.timeScale != 0)
        {          
            timeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = timeScaleBeforePause;
            UIPanelMenu.GetComponent<UIPanelMenu>().Toggle();
        }
    }
}
