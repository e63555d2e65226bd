/*
 * Makes a pulsing star whose pulses speed up until it explodes. The Shine sprite shrinks from
 * maxSize to minSize over each pulsePeriod, and each completed pulse triggers the universe's
 * SunBoom2Effect. Once pulseOn is set, first 50 seconds after Start, the period steps from 5
 * toward 0.5 seconds over pulseDuration; ten seconds after reaching 0.5 it explodes, destroying
 * quantums near it, and schedules the next active phase.
 */
using UnityEngine;


public class Magnetar : MonoBehaviour {
    
    public Universe Universe;
    public GameObject Aura2;
    public GameObject Shine;
    public GameObject Boom;

    float minSize = 0.1f;
    float maxSize = 0.21f;

    float speedTime;

    float pulseDuration;
    float pulseDurationMin = 0.5f;
    float pulseDurationMax = 5f;
    float delayPulseDuration = 50f;

    float pulseTime;

    float pulsePeriod;
    float pulsePeriodUpdate;

    float size = 1.1f;
    float color = 1f;
    float endDelay = 10f;

    public float endDelayTimer = 0;
    public bool pulseOn = false;

	public void Init(Universe universe, Vector2 position, float pulseDuration)
    {
        Universe = universe;
        transform.position = position;
        this.pulseDuration = pulseDuration;
    }

    // Use this for initialization
    void Start ()
    {
        pulsePeriod = pulseDurationMax;

        Invoke("SetPulseOn", delayPulseDuration);
	}

    void SetPulseOn()
    {
        pulseOn = true;
    }
	
	// Update is called once per frame
	void Update () {
	
        if(pulseOn)
        {
            if (UpdatePulseSpeed(Time.deltaTime))
            {
                pulseTime = 0;
                endDelayTimer = 0;
                Explode();
            }
        }

        if (UpdatePulseSize(Time.deltaTime))
        {
            Universe.GetComponent<Universe>().SunBoom2Effect();
            speedTime = 0;
        }
	}
    
    bool UpdatePulseSize(float time)
    {
        speedTime += time;

        // Mathf.Lerp clamps, so size hits minSize exactly when speedTime reaches pulsePeriod;
        // alpha size / maxSize falls from 1 to about 0.48.
        size = Mathf.Lerp(maxSize, minSize, speedTime/pulsePeriod);
        color = Mathf.Lerp(1, 0.5f, speedTime / pulsePeriod);

        Shine.transform.localScale = new Vector3(size, size, size);
        Shine.GetComponentInChildren<SpriteRenderer>().color = new Color(color, 1, 1, size / maxSize);
       
        return size <= minSize;
    }

    bool UpdatePulseSpeed(float time)
    {
        pulsePeriodUpdate += time;
        pulseTime += time;

        // The period changes in steps every 5 seconds; with pulseDuration 20 it goes 3.875, 2.75,
        // 1.625, then 0.5 at 20 seconds.
        if (pulsePeriodUpdate >= 5)
        {
            pulsePeriod = Mathf.Lerp(pulseDurationMax, pulseDurationMin, pulseTime / pulseDuration);
            pulsePeriodUpdate = 0;
        }

        if (pulsePeriod <= pulseDurationMin) {
            endDelayTimer += time;

            if (endDelayTimer >= endDelay)
            {
                return true;
            }
            return false;

        }
        return false;
    }

    void Explode()
    {
        pulseOn = false;
        pulsePeriod = pulseDurationMax;
        Universe.GetComponent<Universe>().SunBoom2Effect();
        Universe.DestroyQuantumsDueToMagnetar(transform.position);
        Boom.GetComponentInChildren<ParticleSystem>().Play();
        // Random.Range with int arguments excludes the upper bound, so the next wait is 15 to 59
        // whole seconds.
        delayPulseDuration = Random.Range(15, 60);
        Invoke("SetPulseOn", delayPulseDuration);
    }
}
