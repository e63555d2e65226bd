/*
 * Draws four bars whose widths follow the quantum count of each solar system, scaled so the
 * largest fills NormalizedValue. Show plays the entrance or exit animation and records the state
 * in active; TempHide and TempShow replay those animations without changing active, so TempShow
 * brings back only panels that were shown. Pinnable panels keep their shown state through
 * PlayerPrefsManager.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class UIPowerShower : MonoBehaviour
{
    public GameObject Universe;
    public GameObject Value1;
    public GameObject Value2;
    public GameObject Value3;
    public GameObject Value4;
    public int NormalizedValue;
    public bool active;
    public bool IsPinnable;

    /// <summary>
    /// Static, so it counts frames across every instance; with one instance the bars refresh on
    /// every fifth frame and no sooner than 0.5 seconds apart.
    /// </summary>
    private static int UpdateCounter = 0;
    /// <summary>
    /// Starts above 0.5 so the first refresh is not held back by the half-second gate.
    /// </summary>
    private float timePassed = 2f;

    public void Show(bool value)
    {
        active = value;

        if (active)
        {
            GetComponent<Animator>().Play("UIPanelPinnedEntrance");
        }
        else
        {
            GetComponent<Animator>().Play("UIPanelPinnedExit");
        }
    }

    public void Hide()
    {
        if (IsPinnable)
        {
            PlayerPrefsManager.SetPinPowerFrame(false);
        }

        Show(false);
    }

    public void TempHide()
    {
        if (active)
        {
            GetComponent<Animator>().Play("UIPanelPinnedExit");
        }
    }

    public void TempShow()
    {
        if (active)
        {
            GetComponent<Animator>().Play("UIPanelPinnedEntrance");
        }
    }

    // Use this for initialization
    void Start()
    {
        if (IsPinnable)
        {
            if (PlayerPrefsManager.GetPinPowerFrame())
            {
                Show(true);
            }
        }
    }

    void Update()
    {
        UpdateCounter++;
        timePassed += Time.deltaTime;
        if (UpdateCounter < 5) return;
        UpdateCounter = 0;

        if (active)
        {
            if (timePassed >= 0.5f)
            {
                updateValues();
            }
        }
    }

    void updateValues()
    {
        timePassed = 0f;

        float[] powerArray = new float[4];

        for (int i = 0; i < 4; i++)
        {
            if (Universe.GetComponent<Universe>().GetSolarSystem(i) != null)
            {
                powerArray[i] = Universe.GetComponent<Universe>().GetSolarSystem(i).GetComponent<SolarSystem>().GetTotalQuantumsInSolarSystem();
            }
            else
            {
                powerArray[i] = 0;
            }
        }

        float max = powerArray.Max();
        
        // The floor at NormalizedValue keeps small counts from being stretched; with
        // NormalizedValue 100 and counts 50, 200, 0, 0 the widths are 26, 101, 1, 1.
        if(max<NormalizedValue)
        {
            max = NormalizedValue;
        }

        for (int i = 0; i < Universe.GetComponent<Universe>().SolarSystems.Count(); i++)
        {
            // Truncating and then adding 1 keeps an empty system's bar at width 1.
            powerArray[i] = (int)(powerArray[i] * NormalizedValue / max) + 1;
        }

        Value1.GetComponent<RectTransform>().sizeDelta = new Vector2(powerArray[0], Value1.GetComponent<RectTransform>().sizeDelta.y);
        Value2.GetComponent<RectTransform>().sizeDelta = new Vector2(powerArray[1], Value2.GetComponent<RectTransform>().sizeDelta.y);
        Value3.GetComponent<RectTransform>().sizeDelta = new Vector2(powerArray[2], Value3.GetComponent<RectTransform>().sizeDelta.y);
        Value4.GetComponent<RectTransform>().sizeDelta = new Vector2(powerArray[3], Value4.GetComponent<RectTransform>().sizeDelta.y);

    }
}
