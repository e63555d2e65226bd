/*
 * Steps through tutorial panels: each Show hides the previous step, shows Steps[counter] and
 * advances counter. After counter reaches 1 to 5, 8 to 11 or 13 to 16, the next step follows after
 * Times[counter] seconds; at 6, 7 and 12 it waits for SunCreated, SunBecomeActive or SunDestroyed
 * to call Show.
 */
using UnityEngine;

public class UITutorial : MonoBehaviour {
    public GameObject Universe;
    public GameObject[] Steps;
    public float[] Times;
    public GameObject Events;

    public int counter = 0;
    bool finished = false;
    bool sunCreatedDone = false;
    bool sunBecomeActiveDone = false;
    
	// Use this for initialization

	void Start () {
        Events.SetActive(false);
        counter = 0;
        Invoke("Show", Times[counter]);
	}

    // Update is called once per frame
    void Update () {

    }

    void Show()
    {
        if (finished) return;

        if (counter>=1)
        {
            Steps[counter - 1].SetActive(false);
        }

        Steps[counter].SetActive(true);
        counter++;

        if(counter<6)
        {
            Invoke("Show", Times[counter]);
        }

        // Reaching 6 also enables Events; at 10 a solar system is added, and at 17 further calls
        // do nothing.
        if (counter == 6)
        {
            Events.SetActive(true);
        }

        if (counter >= 8 && counter<12)
        {
            Invoke("Show", Times[counter]);
        }

        if (counter == 10)
        {
            Universe.GetComponent<Universe>().AddSolarSystem(1, new Vector2(0,3), false , true, false, true, false);
        }

        if (counter > 12 && counter<17)
        {
            Invoke("Show", Times[counter]);
        }

        if (counter == 17)
        {
            finished = true;
        }

    }

    public void SunCreated() {
        // SunCreated and SunBecomeActive each advance the tutorial only once; SunDestroyed
        // advances it on every call.
        if (sunCreatedDone) return;
        sunCreatedDone = true;
        Show();
    }

    public void SunBecomeActive()
    {
        if (sunBecomeActiveDone) return;
        sunBecomeActiveDone = true;
        Show();
   
    }

    public void SunDestroyed()
    {
        Show();
    }
}
