/*
 * Controls one sun or black hole: its core energy, the quantums parented under it, its initial
 * shield, mouse selection, orbital motion and destruction effects. Init, through InitWithShield or
 * InitWithCore, must run first because it supplies the universe and solar system that quantum
 * generation, sounds and remote messages depend on. Every energy change goes through the
 * CoreEnergy setter, which updates the visuals, starts or stops the timed generators run with
 * Unity Invoke, fires the one-time boom and calls SunDead at zero. Attacks drain the shield first,
 * then core quantums, then energy, and the last attacker recorded receives the swarm created when
 * the sun dies.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class SunCore : MonoBehaviour, IDisposable, IMouseHandler, IDisposedProperty
{
    public GameObject sun;
    public GameObject Info;
    public GameObject Selector;
    public GameObject SunSprite;
    public GameObject SunAura;
    public GameObject SunCorona;
    public GameObject SunPulse;
    public GameObject[] SunSparkles;
    public GameObject SunCollider;
    public GameObject InfoUI;
    public GameObject BlackHoleDestroyEffect;
    public GameObject BlackHoleDestroyAura1;
    public GameObject BlackHoleDestroyAura2;
    public GameObject DebugInfo;

    /// <summary>
    /// When true, energy writes, attackability and the self-destruct timer are all switched off.
    /// </summary>
    public bool IsBlackHole = false;
    public Vector3 blackHoleCenterOfRotation;
    public float BlackHoleRotatingSpeedDegreesPerSecond = 15f;
    public bool IsRotatingBlackHole = false;
    public bool IsRotatingSun = false;
    public bool IsRotatingSunRotating = false;
    public float SunRotatingSpeedDegreesPerSecond;
    public Vector3 SunCenterOfRotation;
    public float coreEnergy;
    /// <summary>
    /// Read by StartIncreaseCoreQuantum; when true, no core quantums are generated over time.
    /// </summary>
    private bool forTutorial = false;
    private float CheckIfCoreIsFullTimer = 0f;
    /// <summary>
    /// Set once energy reaches the attackable threshold and never cleared in this class, so a sun
    /// stays attackable after losing energy.
    /// </summary>
    private bool isAttackable = false;
    private TextMesh textMesh;
    /// <summary>
    /// Shield quantums, oldest first; DecreaseShieldQuantum always takes index 0. Core quantums are
    /// not listed anywhere but found as children whose IsInitialShield is false.
    /// </summary>
    private List<GameObject> initialQuantumsShield = new List<GameObject>();
    private Universe universe;
    private SolarSystem solarSystem;
    /// <summary>
    /// Keeps IncreaseCoreEnergy from being scheduled twice with InvokeRepeating.
    /// </summary>
    private bool coreIncreaserActive = false;
    private bool sunIsDestroyed = false;
    private AudioSource audioSourceForQuantumDestroy;
    /// <summary>
    /// Makes PlayBoom run only the first time the sun reaches full energy.
    /// </summary>
    private bool boomDone = false;
    /// <summary>
    /// Set by SufferQuantumAttack and passed to the universe in SunDead; it stays null if the sun
    /// dies without having been attacked.
    /// </summary>
    private SolarSystem lastSolarSystemAttacker;
    /// <summary>
    /// Seconds since energy was last set above 1; Update kills the sun once energy has stayed at
    /// exactly 1 for NUMBER_OF_SECOND_SELF_DESTROY.
    /// </summary>
    private float timeForSunSelfDestroy = 0f;
    private bool sunIsPulsing = false;
    private SpriteRenderer coreSpriteRenderer;
    private int ID = 0;
    /// <summary>
    /// Lets Update shrink the corona particles 2 seconds after a boom.
    /// </summary>
    private bool sunBoomAnimate = false;
    private bool sunBoomAnimateDone = false;
    private float sunBoomTimer = 0f;
    private Vector3 rotationOffset;
    private bool blackHoleIsActive = false;
    private bool disposed = false;

    public delegate void OnSunBoomHandler(SunCore sunCore, Vector2 position);
    /// <summary>
    /// Raised from PlayBoom with this core and its world position.
    /// </summary>
    public event OnSunBoomHandler OnSunBoom;

    public delegate void OnSunDestroyedHandler(GameObject sun);
    /// <summary>
    /// Raised from DestroySun with the sun object held in the sun field, not with this component's
    /// own object.
    /// </summary>
    public event OnSunDestroyedHandler OnSunDestroyed;

    #region IMouseHandler implementation
	
	/// <summary>
	/// Dispatches on the current selection. With nothing selected, this sun becomes selected if the
	/// player owns it. A selected sun means a move or attack from that sun, and a selected swarm
	/// means a move or attack with that swarm. If both are selected, the click is only logged.
	/// </summary>
	void IMouseHandler.MouseDown(Vector2 position)
    {
        if (Selector == null)
        {
            throw new Exception("Selector is null");
        }

        GameObject previousSunSelected = universe.GetSunSelected();
        Swarm swarmSelected = universe.GetSwarmSelected();

        if (previousSunSelected == null && swarmSelected == null)
        {
            if (IsPlayerOwner)
            {
                ActivateSelector();
            }
        }
        else if (previousSunSelected != null && swarmSelected == null)
        {
            MouseDownFromSunToSun(previousSunSelected);
        }
        else if (previousSunSelected == null && swarmSelected != null)
        {
            MouseDownFromSwarmToSun(swarmSelected);
        }
        else if (previousSunSelected != null && swarmSelected != null)
        {
            Debug.Log("SUNW SunCore.MouseDown ???");
        }
    }
	
	#endregion
	
	public bool BlackHoleIsActive
    {
        get { return blackHoleIsActive; }
    }

    public bool IsAttackable
    {
        get
        {
            // Black holes can never be attacked, even when the sticky flag is set.
            if (IsBlackHole) return false;

            return (coreEnergy >= Common.MINIMUM_QUANTUM_FOR_ATTACKABLE_SUN) || isAttackable;
        }
    }

    public bool Disposed
    {
        get
        {
            return disposed;
        }
    }

    public float CoreEnergy
    {
        set
        {
            // Black holes ignore energy writes, so none of the effects below apply to them.
            if (IsBlackHole) return;

            // The comparison uses the old value before it is overwritten, so the animation plays
            // only on increases.
            if (coreEnergy < value)
            {
                PlayAnimationCoreEnergyIncrease();
            }

            coreEnergy = value;

            if (coreEnergy > 1)
            {
                timeForSunSelfDestroy = 0;
            }

            // Brightness is energy over the full threshold, with a floor at 5 over that threshold.
            // For example, with a threshold of 10, energy 3 gives 0.3, which the floor raises to
            // 0.5, and energy 10 gives 1.
            float coreColor = coreEnergy / Common.MINIMUM_QUANTUM_FOR_SUN_INT;
            coreColor = Mathf.Max(coreColor, (float)5 / Common.MINIMUM_QUANTUM_FOR_SUN_INT);
            
			// Energy below 1.9, such as the starting value 1, overrides the floor and makes the
			// sprite fully transparent black.
			if (coreEnergy < 1.9) 
			{ 
				coreColor = 0; 
			} 
			
            SunSprite.GetComponentInChildren<SpriteRenderer>().color = new Color(coreColor, coreColor, coreColor, coreColor);
            
			if (coreEnergy >= Common.MINIMUM_QUANTUM_FOR_ATTACKABLE_SUN)
            {
                isAttackable = true;
            }

            // At full energy, passive energy growth stops, the corona shows and quantum production
            // takes over.
            if (coreEnergy >= Common.MINIMUM_QUANTUM_FOR_SUN_INT)
            {
                if (IsRotatingSun)
                {
                    IsRotatingSunRotating = true;
                }

                ShowCorona(true);

                CancelInvoke("IncreaseCoreEnergy");
                coreIncreaserActive = false;

                if (!boomDone)
                {
                    PlayBoom();
                }

                boomDone = true;

                // Stopping first keeps a second InvokeRepeating from stacking if full energy is
                // reached again. Generation resumes 3 seconds later.
                StopIncreaseCoreQuantum();
                Invoke("StartIncreaseCoreQuantum", 3.0f);
            }

            if (coreEnergy < Common.MINIMUM_QUANTUM_FOR_SUN_INT)
            {
                IsRotatingSunRotating = false;
            }

            // SunDead runs on any write that leaves energy at 0 or below, including a decrease
            // larger than the remaining energy.
            if (coreEnergy <= 0) 
			{ 
				SunDead(); 
			}

            // Init sets coreIncreaserActive before writing CoreEnergy = 1, so this branch is
            // skipped during Init. It runs when energy later falls below full but stays positive.
            // The first increase comes after 5 s, then every 60 /
            // NUMBER_OF_CORE_GENERATION_PER_MINUTE seconds; for example, 6 per minute gives one
            // every 10 s.
            if (coreEnergy > 0 && coreEnergy < Common.MINIMUM_QUANTUM_FOR_SUN_INT && !coreIncreaserActive)
            {
                coreIncreaserActive = true;
                InvokeRepeating("IncreaseCoreEnergy", 5.0f, 60.0f / Common.NUMBER_OF_CORE_GENERATION_PER_MINUTE);
                ShowCorona(false);
            }
        }
    }

    public bool IsPlayerOwner
    {
        get;
        set;
    }

    public bool SunIsActive
    {
        // A sun counts as active only at full energy, so IncreaseCoreQuantum produces nothing
        // below that.
        get { return GetCoreEnergy() >= Common.MINIMUM_QUANTUM_FOR_SUN_INT; }
    }

    void Start()
    {
        // The audio source is added once and kept for the life of the component.
        if (audioSourceForQuantumDestroy == null)
        {
            audioSourceForQuantumDestroy = gameObject.AddComponent<AudioSource>();
        }

        if (Info != null)
        {
            textMesh = Info.GetComponent<TextMesh>();
        }

        // The offset from blackHoleCenterOfRotation. The orbiting-sun branch in Update also
        // rotates this same vector, but adds it to SunCenterOfRotation instead.
        rotationOffset = transform.position - blackHoleCenterOfRotation;
        SunRotatingSpeedDegreesPerSecond = UnityEngine.Random.Range(3.0f, 5.0f);
        // Integer Range excludes its upper bound, so it returns -1 or 0 and flips the direction
        // half the time.
        if (UnityEngine.Random.Range(-1, 1) < 0)
        {
            SunRotatingSpeedDegreesPerSecond = -SunRotatingSpeedDegreesPerSecond;
        }
        
		// Dividing by the orbit radius makes wider orbits turn fewer degrees per second; for
		// example, 4 degrees/s at radius 2 becomes 2 degrees/s.
		SunRotatingSpeedDegreesPerSecond = SunRotatingSpeedDegreesPerSecond / rotationOffset.magnitude;
    }

    void Update()
    {
        // The full-core check runs once a second instead of every frame.
        CheckIfCoreIsFullTimer += Time.deltaTime;

        if (CheckIfCoreIsFullTimer >= 1.0f)
        {
            CheckIfCoreIsFullTimer = 0;
            CheckIfCoreIsFull();
        }

        if (!IsBlackHole)
        {
            timeForSunSelfDestroy += Time.deltaTime;
            // Self-destruct needs energy at exactly 1; any write above 1 resets the timer through
            // the setter.
            if (coreEnergy == 1 && timeForSunSelfDestroy >= Common.NUMBER_OF_SECOND_SELF_DESTROY)
            {
                Debug.Log(string.Format("SUNW SunCore.Update resetting self-destruct timer {0} {1}", timeForSunSelfDestroy, Common.NUMBER_OF_SECOND_SELF_DESTROY));
                SunDead();
            }
        }

        if (sunBoomAnimate)
        {
            sunBoomTimer += Time.deltaTime;

            // Two seconds after a boom, the corona returns to a smaller size and emission rate.
            if (sunBoomTimer >= 2.0f)
            {
                SunCorona.GetComponentInChildren<ParticleSystem>().startSize = 0.7f;
                SunCorona.GetComponentInChildren<ParticleSystem>().emissionRate = 5;

                sunBoomAnimate = false;
            }
        }

        // A black hole orbits only after ActivateSunCollider has set blackHoleIsActive, and it
        // moves this object.
        if (IsBlackHole && IsRotatingBlackHole && blackHoleIsActive)
        {
            rotationOffset = Quaternion.AngleAxis(BlackHoleRotatingSpeedDegreesPerSecond * Time.deltaTime, Vector3.forward) * rotationOffset;
            this.transform.position = blackHoleCenterOfRotation + rotationOffset;
        }

        // An orbiting sun moves the object in the sun field around SunCenterOfRotation. The setter
        // enables this only at full energy.
        if (IsRotatingSunRotating)
        {
            rotationOffset = Quaternion.AngleAxis(SunRotatingSpeedDegreesPerSecond * Time.deltaTime, Vector3.forward) * rotationOffset;
            sun.transform.position = SunCenterOfRotation + rotationOffset;
        }
    }

    #region Core / Shield Public

    public float GetCoreEnergy()
    {
        return coreEnergy;
    }

    /// <summary>
    /// Called by name from InvokeRepeating. It adds one energy through the setter, so reaching full
    /// energy cancels this repeating call. It returns false at full energy.
    /// </summary>
    public bool IncreaseCoreEnergy()
    {
        if (GetCoreEnergy() < Common.MINIMUM_QUANTUM_FOR_SUN_INT)
        {
            CoreEnergy = GetCoreEnergy() + 1;
            UpdateInfoUI();
            return true;
        }
        return false;
    }

    public SolarSystem GetSolarSystem()
    {
        return solarSystem;
    }

    public int GetTotalQuantumsInCore()
    {
        // Excludes shield quantums and those already DYING, so it counts only what can still be
        // spent or sent.
        return GetComponentsInChildren<Quantum>().Where(quantum => !quantum.IsInitialShield && quantum.quantumStatus != Quantum.MovementType.DYING).Count();
    }

    /// <summary>
    /// Built from GetQuantumsInCore, so the list can include DYING quantums.
    /// </summary>
    public List<GameObject> GetCoreQuantumList()
    {
        List<GameObject> result = new List<GameObject>();
        foreach (Quantum quantum in GetQuantumsInCore())
        {
            result.Add(quantum.gameObject);
        }
        return result;
    }

    public IEnumerable<Quantum> GetQuantumsInCore()
    {
        // Filters only shield quantums; DYING ones are still included.
        return GetComponentsInChildren<Quantum>().Where(quantum => !quantum.IsInitialShield);
    }

    void ShowCorona(bool value)
    {
        // Applies the current graphics level's particle cap before the corona is toggled.
        GraphicsLevelChanged();
        SunCorona.SetActive(value);
    }

    #endregion

    #region Core / Shield Private

    GameObject GetQuantumFromCore()
    {
        // Returns the first core quantum that is not DYING, or null if there is none.
        Quantum quantum = GetQuantumsInCore().Where(qu => !(qu.GetComponent<Quantum>().quantumStatus == Quantum.MovementType.DYING)).FirstOrDefault();
        return quantum != null ? quantum.gameObject : null;
    }

    void DecreaseCoreEnergy(int value)
    {
        // Does nothing once energy is 0. Otherwise it subtracts through the setter, which calls
        // SunDead if the result is 0 or less.
        if (GetCoreEnergy() > 0)
        {
            CoreEnergy = GetCoreEnergy() - value;
            UpdateInfoUI();
        }
    }

    void DecreaseShieldQuantum()
    {
        // Takes the oldest shield quantum. GetRange throws on an empty list, so callers check the
        // count first.
        GameObject quantum = initialQuantumsShield.GetRange(0, 1)[0];

        initialQuantumsShield.Remove(quantum);
        // The quantum is removed from the list before it collapses, so the shield count drops at
        // once.
        quantum.GetComponent<Quantum>().CollapseToAndDie(sun);
    }

    void DecreaseCoreQuantum()
    {
        GameObject nextQuantum = GetQuantumFromCore();
        
		if (nextQuantum != null)
        {
            nextQuantum.GetComponent<Quantum>().CollapseToAndDie(sun);
        }
    }

    private void IncreaseCoreQuantum()
    {
        // Only adds while energy is full. A sun knocked below full keeps its repeating timer but
        // produces nothing.
        if (SunIsActive)
        {
            AddQuantumToCore();
        }
    }

    void StartIncreaseCoreQuantum()
    {
        if (!forTutorial)
        {
            // Repeats every 60 / NUMBER_OF_QUANTUM_GENERATION_PER_MINUTE seconds after a 1 s
            // delay.
            InvokeRepeating("IncreaseCoreQuantum", 1.0f, 60.0f / Common.NUMBER_OF_QUANTUM_GENERATION_PER_MINUTE);
        }
    }

    void StopIncreaseCoreQuantum()
    {
        CancelInvoke("IncreaseCoreQuantum");
    }

    /// <summary>
    /// Repeating shield decay started by ShieldGeneration. It cancels itself once the shield list
    /// is empty and logs instead of throwing if a removal fails.
    /// </summary>
    void ProgressiveDecreaseStrengthOfInitialShield()
    {
        int quantumNumber = 0;
        try
        {
            if (initialQuantumsShield.Count == 0)
            {
                CancelInvoke("ProgressiveDecreaseStrengthOfInitialShield");
            }
            else
            {
                DecreaseShieldQuantum();
            }
        }
        catch (Exception e)
        {
            Debug.Log(string.Format("SUNW SunCore.DecreaseStrengthOfShield Error destroying quantum number {0} of {1} {2}", quantumNumber, initialQuantumsShield.Count, e.Message));
        }
    }

    #endregion

    #region Generating, adding, removing quantums

    public void AddQuantumToDestination(List<GameObject> destination, bool IsInitialShield)
    {
        // The cap applies to the size of the given list, not to the core count.
        if (destination.Count < Common.MAXIMUM_QUANTUMS_PER_SUN)
        {
            GameObject quantum = GenerateNewQuantum();
            if (quantum == null) return;

            // World position is zeroed before parenting; local position is then set to a random
            // point within half the atmosphere radius of this sun.
            quantum.transform.position = new Vector3(0, 0, 0);
            quantum.transform.parent = gameObject.transform;
            quantum.transform.localPosition = UnityEngine.Random.insideUnitCircle * Common.SUN_ATMOSPHERE_RADIUS / 2.0f;
            
			quantum.GetComponent<Quantum>().SunOwner = gameObject;

            quantum.GetComponent<Quantum>().IsInitialShield = IsInitialShield;
            destination.Add(quantum);
        }
    }

    /// <summary>
    /// A quantum joins the core only by being a child with IsInitialShield false, so no list is
    /// updated here. The cap uses the count that excludes DYING quantums.
    /// </summary>
    public void AddQuantumToCore()
    {
        if (GetTotalQuantumsInCore() < Common.MAXIMUM_QUANTUMS_PER_SUN)
        {
            GameObject quantum = GenerateNewQuantum();
            if (quantum == null) return;

            quantum.transform.parent = gameObject.transform;
            quantum.transform.localPosition = UnityEngine.Random.insideUnitCircle * Common.SUN_ATMOSPHERE_RADIUS / 2.0f;
            quantum.GetComponent<Quantum>().SunOwner = gameObject;
            quantum.GetComponent<Quantum>().IsInitialShield = false;
        }
    }

    public GameObject GenerateNewQuantum()
    {
		// Returns null when there is no solar system or pool, or when the pool yields nothing;
		// every caller in this class then stops quietly.
		if(solarSystem == null || solarSystem.QuantumPool == null) {
			return null;
		}

        GameObject quantum = solarSystem.QuantumPool.Spawn();
		
		if(quantum == null) {
			return null;
		}
		
		quantum.SetActive(true);
        quantum.transform.localScale = Common.QUANTUM_SIZE;
        // Sparkle requests from this quantum are routed to this sun's SparkleRequest, and it
        // starts outside orbit with its movement invoke flagged to stop.
        Quantum quantumScript = quantum.GetComponentInChildren<Quantum>();
        if (quantumScript != null)
        {
            quantumScript.RemoveHandler();
            quantumScript.OnSparkleRequest += new Quantum.OnSparkleRequestHandler(SparkleRequest);
            quantumScript.isInOrbit = false;
            quantumScript.StopMoveQuantumInvoke = true;
        }

        // The generation sound plays only for the player's suns.
        if (IsPlayerOwner)
        {
            universe.PlayQuantumGenerationSound();
        }

        return quantum;
    }

    /// <summary>
    /// Rewires an existing quantum to this sun without reparenting or moving it. Any exception is
    /// logged and swallowed.
    /// </summary>
    public void AddQuantumToCore(Quantum quantum)
    {
        try
        {
            quantum.GetComponentInChildren<Quantum>().RemoveHandler();
            quantum.OnSparkleRequest += new Quantum.OnSparkleRequestHandler(SparkleRequest);
            quantum.SunOwner = gameObject;
        }
        catch (Exception ex)
        {
            Debug.Log("SUNW SunCore.AddQuantumToCore Exception " + ex.Message);
        }
    }

    public int SufferQuantumAttack(SolarSystem attackerSolarSystem)
    {
        // Recorded first so that SunDead can credit this attacker if the hit empties the sun.
        lastSolarSystemAttacker = attackerSolarSystem;

        // Damage order is a shield quantum, then a live core quantum, then one unit of energy with
        // a sparkle.
        if (initialQuantumsShield.Count > 0)
        {
            DecreaseShieldQuantum();
        }
        else if (GetTotalQuantumsInCore() > 0)
        {
            DecreaseCoreQuantum();
        }
        else
        {
            DecreaseCoreEnergy(1);
            SparkleRequest(null);
        }

        // Returns the number of live core quantums counted after the hit.
        return GetTotalQuantumsInCore();
    }

    public bool GetIsDestroyed()
    {
        return sunIsDestroyed;
    }

    /// <summary>
    /// Plays the sparkle animation on one randomly chosen sparkle that is not already in that
    /// state, with a single sound. If all are busy, nothing happens. The quantum argument is not
    /// read.
    /// </summary>
    void SparkleRequest(Quantum quantum)
    {
        if (SunSparkles != null)
        {
            foreach (GameObject go in Common.Shuffle(SunSparkles).Where(go => go != null))
            {
                if (!go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SunSparkle"))
                {
                    go.GetComponent<Animator>().Play("SunSparkle");
                    universe.PlayQuantumDestroy();
                    break;
                }
            }
        }
    }

    private void SunDead()
    {
        // The selector is hidden and OnSunDestroyed is raised before the universe builds the swarm
        // for the last attacker, which may be null.
        ResetSelector();
        DestroySun();
        universe.CreateSwarmAfterSunDestroy(lastSolarSystemAttacker, this);
		
		if(lastSolarSystemAttacker != null && lastSolarSystemAttacker.IsPlayerOwner) {
			GPGManager.Instance.Post_achievement_black_hole();
		}
    }

    #endregion

    private void PlayBoom()
    {
        // Only player-owned suns check the five-suns achievement, using the count of active suns
        // in the solar system.
        if(IsPlayerOwner && solarSystem.GetNumberOfSunsActive() >= Common.MAXIMUM_NUMBER_OF_SUN_PER_SOLAR_SYSTEM) {
            GPGManager.Instance.Post_achievement_five_suns();
        }

        sunBoomAnimate = true;
        
        if (OnSunBoom != null)
        {
            OnSunBoom(this, gameObject.transform.position);
        }
    }

    /// <summary>
    /// Schedules the teardown: aura 2 grows at once, aura 1 is zeroed at 0.1 s, aura 2 is zeroed at
    /// 0.3 s, aura 2 shrinks from 2 s, and the object is destroyed at 5 s. These steps overlap on
    /// the same aura 2 startSize.
    /// </summary>
    private void DestroyBlackHole()
    {
        sunIsDestroyed = true;
        GetComponent<Animator>().Play("BlackHoleDestroy");
        DestroyBlackHoleAura2Effect();
        Invoke("DestroyBlackHoleAura1Effect", 0.1f);
        Invoke("DestroyBlackHoleAura2Effect2", 0.3f);
        Invoke("DestroyBlackHoleAura2Effect3", 2.0f);
        Invoke("DestroyBlackHoleAfterEffect", 5);
    }

    private void DestroyBlackHoleAura1Effect()
    {
        BlackHoleDestroyAura1.GetComponentInChildren<ParticleSystem>().startSize = 0;
    }

    /// <summary>
    /// Adds 0.3 every 0.1 s until the size reaches 2; starting from 0, that takes seven steps and
    /// ends at 2.1.
    /// </summary>
    private void DestroyBlackHoleAura2Effect()
    {
        BlackHoleDestroyAura2.GetComponentInChildren<ParticleSystem>().startSize += 0.3f;

        if (BlackHoleDestroyAura2.GetComponentInChildren<ParticleSystem>().startSize < 2.0f)
        {
            Invoke("DestroyBlackHoleAura2Effect", 0.1f);
        }
    }

    /// <summary>
    /// Removes 0.3 every 0.1 s until the size is 0 or less.
    /// </summary>
    private void DestroyBlackHoleAura2Effect3()
    {
        BlackHoleDestroyAura2.GetComponentInChildren<ParticleSystem>().startSize -= 0.3f;

        if (BlackHoleDestroyAura2.GetComponentInChildren<ParticleSystem>().startSize > 0)
        {
            Invoke("DestroyBlackHoleAura2Effect3", 0.1f);
        }
    }

    private void DestroyBlackHoleAura2Effect2()
    {
        BlackHoleDestroyAura2.GetComponentInChildren<ParticleSystem>().startSize = 0;
    }

    private void DestroyBlackHoleAfterEffect()
    {
        // Destroys the object only if a SunDestroyer is found among this object's children.
        if (GetComponentInChildren<SunDestroyer>() != null)
        {
            GetComponentInChildren<SunDestroyer>().DestroySun();
        }
    }

    void DestroySun()
    {
        // Marks the sun destroyed before the event handlers run.
        sunIsDestroyed = true;

        if (IsPlayerOwner)
        {
			GPGManager.Instance.Post_achievement_lost_a_sun();
        }
        
		if (OnSunDestroyed != null)
		{
			OnSunDestroyed(sun);
		}
    }

    void UpdateInfoUI()
    {
        // Only the player's suns update the text.
        if(!IsPlayerOwner) {
            return;
        }

        // The shield/core counts are shown only while a shield remains, so the text keeps its last
        // value once the shield is gone.
        if (textMesh != null && GetQuantumsInShield() > 0)
        {
            textMesh.text = GetQuantumsInShield() + "/" + GetTotalQuantumsInCore();
        }
    }

    void CheckIfCoreIsFull()
    {
        // The sunIsPulsing flag starts each animation once per change of state, not every second.
        if (GetTotalQuantumsInCore() >= Common.MAXIMUM_QUANTUMS_PER_SUN && !sunIsPulsing)
        {
            sunIsPulsing = true;
            SunSprite.GetComponent<Animator>().Play("SunPulse");
            if (IsPlayerOwner)
            {
				GPGManager.Instance.Post_achievement_max();
            }
        }

        if (GetTotalQuantumsInCore() < Common.MAXIMUM_QUANTUMS_PER_SUN && sunIsPulsing)
        {
            sunIsPulsing = false;
            SunSprite.GetComponent<Animator>().Play("IdlePulse");
        }
    }

    void PlayAnimationCoreEnergyIncrease()
    {
        SunSprite.GetComponent<Animator>().Play("SunCoreEnergy");
    }

    void ActivateSelector()
    {
        ActivateInfoUI(true);
        Selector.SetActive(true);
    }

    /// <summary>
    /// Hides this sun's selector and all swarm selectors, then shows this selector for delay
    /// seconds as feedback after an order.
    /// </summary>
    void FlashSelector(float delay)
    {
        ResetSelector();
        
		universe.ResetSwarmSelectors(null);
        
		Selector.SetActive(true);

        Invoke("ResetSelector", delay);
    }

    void MouseDownFromSunToSun(GameObject previousSunSelected)
    {
        SunCore previousSunSelectedSunCore = previousSunSelected.GetComponentInChildren<SunCore>();
        // Clicking the already selected sun deselects it.
        if (previousSunSelectedSunCore == this)
        {
            ResetSelector();
        }
        else
        {
            int quantumsInPreviousSunCoreCount = previousSunSelectedSunCore.GetTotalQuantumsInCore();
            // A source with no live quantums cannot send anything, so the selection moves to this
            // sun instead, but only if the player owns it.
            if (quantumsInPreviousSunCoreCount == 0)
            {
                previousSunSelectedSunCore.ResetSelector();
                if (IsPlayerOwner)
                {
                    ActivateSelector();
                }
            }
            else if (previousSunSelectedSunCore.solarSystem == this.solarSystem)
            {
                universe.RemoteMessageMoveFromSunToSun(solarSystem.GetID(), previousSunSelectedSunCore.GetID(), this.GetID());
                previousSunSelectedSunCore.ResetSelector();
                FlashSelector(0.5f);
            }
            else if (sun.GetComponentInChildren<SunCore>().IsAttackable)
            {
                universe.RemoteMessageAttackFromSunToSun(previousSunSelectedSunCore.GetSolarSystem().GetID(), solarSystem.GetID(), previousSunSelectedSunCore.GetID(), GetID());
                previousSunSelectedSunCore.ResetSelector();
                FlashSelector(0.5f);
            }
        }
    }

    void MouseDownFromSwarmToSun(Swarm swarmSelected)
    {
        // The selector flashes even when neither a move nor an attack is sent.
        FlashSelector(0.5f);

        if (swarmSelected.GetSolarSystem() == this.solarSystem)
        {
            universe.RemoteMessageMoveSwarmToSun(solarSystem.GetID(), swarmSelected.GetID(), this.GetID());
        }
        else if (sun.GetComponentInChildren<SunCore>().IsAttackable)
        {
            universe.RemoteMessageMoveSwarmToEnemySun(swarmSelected.GetSolarSystem().GetID(), solarSystem.GetID(), swarmSelected.GetID(), this.GetID());
        }
    }

    void ShieldGeneration()
    {
        // Adds one shield quantum per call, retrying every 0.05 s until INITIAL_SHIELD_STRENGTH is
        // reached. If the pool yields nothing, the count does not grow and retries continue.
        if (initialQuantumsShield.Count() < Common.INITIAL_SHIELD_STRENGTH)
        {
            AddQuantumToDestination(initialQuantumsShield, true);
        }

        if (initialQuantumsShield.Count() >= Common.INITIAL_SHIELD_STRENGTH)
        {
            // Once the shield is complete, decay starts after a random 0 to 0.75 s delay and then
            // repeats every 60 / NUMBER_OF_QUANTUM_DESTROY_PER_MINUTE seconds.
            InvokeRepeating("ProgressiveDecreaseStrengthOfInitialShield", UnityEngine.Random.Range(0.0f, 0.75f), 60.0f / Common.NUMBER_OF_QUANTUM_DESTROY_PER_MINUTE);
        }
        else if (initialQuantumsShield.Count() < Common.INITIAL_SHIELD_STRENGTH)
        {
            Invoke("ShieldGeneration", 0.05f);
        }
    }

    public int GetQuantumsInCoreAndShield()
    {
        int result = 0;
        
		// Counts live core quantums plus every shield quantum.
		result += GetTotalQuantumsInCore();
		
		if(initialQuantumsShield != null) {
			result += initialQuantumsShield.Count();
		}
        
		return result;
    }

    public void ActivateInfoUI(bool show)
    {
        InfoUI.SetActive(show);
    }

    #region IDisposable implementation

    public void Dispose()
    {
        disposed = true;
        // CancelInvoke with no arguments stops every pending Invoke on this component, including
        // the generators and teardown timers.
        CancelInvoke();

        audioSourceForQuantumDestroy = null;
        coreIncreaserActive = false;

        Common.DisposeCollection<Quantum>(initialQuantumsShield);
    }

    #endregion

    /// <summary>
    /// Destroys up to amount live core quantums, one lookup at a time; zero or a negative amount
    /// does nothing.
    /// </summary>
    public void DestroyGroupOfQuantum(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject quantum = GetQuantumFromCore();

            quantum.GetComponentInChildren<Quantum>().DestroyQuantum(true);
        }
    }

    public void RemoveQuantumFromBlackHole(GameObject quantum)
    {
    }

    public Vector3 GetCurrentPosition()
    {
        return gameObject.transform.position;
    }

    public void ResetSelector()
    {
        if (Selector != null)
        {
            Selector.SetActive(false);
        }

        if (InfoUI != null)
        {
            InfoUI.SetActive(false);
        }
    }

    public bool IsSelectorActive()
    {
        return Selector.activeSelf;
    }

    public void InitBlackHole(bool rotate)
    {
        // The collider stays off until the black hole activates, so it cannot be hit before then.
        SunCollider.gameObject.SetActive(false);
        IsRotatingBlackHole = rotate;
        BlackHoleRotatingSpeedDegreesPerSecond = UnityEngine.Random.Range(2.0f, 4.0f);
        // Range(0, 2) returns 0 or 1, so the direction flips half the time.
        if (UnityEngine.Random.Range(0, 2) < 1)
        {
            BlackHoleRotatingSpeedDegreesPerSecond = -BlackHoleRotatingSpeedDegreesPerSecond;
        }
        // Activation and self-destruct are both timed from this call.
        Invoke("ActivateSunCollider", Common.NUMBER_OF_SECOND_BEFORE_BLACK_HOLE_IS_ACTIVE);
        Invoke("DestroyBlackHole", Common.NUMBER_OF_SECOND_BEFORE_BLACK_HOLE_SELF_DESTRUCT);
    }

    public void ActivateSunCollider()
    {
        GetComponent<Animator>().Play("BlackHoleExplosion");
        SunCollider.gameObject.SetActive(true);
		
		// This flag lets Update start the black hole's orbit.
		blackHoleIsActive = true;
    }

    public void Init(Universe universe, SolarSystem solarSystem, int id)
    {
        this.universe = universe;
        this.solarSystem = solarSystem;
        this.IsPlayerOwner = solarSystem.IsPlayerOwner;
        this.ID = id;
        this.gameObject.name = "SUNCORE " + id.ToString();
        // Set before the energy write, so the setter does not start passive energy growth at Init.
        coreIncreaserActive = true;
        ResetSelector();
        // Starts at energy 1, which arms the self-destruct check in Update.
        CoreEnergy = 1;

        initialQuantumsShield = new List<GameObject>();

        // True here only if the full threshold is 1 or less. Otherwise generation starts from the
        // setter when energy later reaches full.
        if (SunIsActive)
        {
            StartIncreaseCoreQuantum();
        }

        coreSpriteRenderer = SunSprite.GetComponent<SpriteRenderer>();
        if (coreSpriteRenderer != null)
        {
            coreSpriteRenderer.sprite = solarSystem.sunTexture;
        }

        ParticleSystem sunCoronaParticleSystem = SunCorona.GetComponentInChildren<ParticleSystem>();
        if (sunCoronaParticleSystem != null)
        {
            sunCoronaParticleSystem.startColor = solarSystem.sunCoronaColors;
        }

        ShowCorona(false);

        SpriteRenderer sunAuraSpriteRenderer = SunAura.GetComponent<SpriteRenderer>();
        if (sunAuraSpriteRenderer != null)
        {
            sunAuraSpriteRenderer.sprite = solarSystem.sunAuraTextures;
        }

        SpriteRenderer sunPulseSpriteRenderer = SunPulse.GetComponent<SpriteRenderer>();
        if (sunPulseSpriteRenderer != null)
        {
            sunPulseSpriteRenderer.sprite = solarSystem.sunTexture;
        }
    }

    /// <summary>
    /// Sets the corona's particle cap from the saved graphics level. AUTO and unknown levels leave
    /// the current cap unchanged.
    /// </summary>
    public void GraphicsLevelChanged()
    {
        if (SunCorona == null)
        {
            return;
        }
        ParticleSystem particleSystem = SunCorona.GetComponentInChildren<ParticleSystem>();
        if (particleSystem == null)
        {
            return;
        }
        Common.GraphicsLevel graphicsLevel = PlayerPrefsManager.GetGraphicsLevel();
        switch (graphicsLevel)
        {
            case Common.GraphicsLevel.HIGH:
                particleSystem.maxParticles = 50;
                break;
            case Common.GraphicsLevel.MEDIUM:
                particleSystem.maxParticles = 30;
                break;
            case Common.GraphicsLevel.LOW:
                particleSystem.maxParticles = 10;
                break;
            case Common.GraphicsLevel.AUTO:
                break;
            default:
                break;
        }
    }

    public void InitWithShield(Universe universe, SolarSystem solarSystem, int id, bool forTutorial = false)
    {
        // Set before Init and the energy write, because the setter schedules
        // StartIncreaseCoreQuantum, which reads this flag.
        this.forTutorial = forTutorial;
        Init(universe, solarSystem, id);
        // Jumping to full energy triggers the boom, the corona and delayed quantum generation. The
        // shield then builds up on top.
        CoreEnergy = Common.MINIMUM_QUANTUM_FOR_SUN_INT;
        ShieldGeneration();
    }

    public void InitWithCore(Universe universe, SolarSystem solarSystem, int id)
    {
        Init(universe, solarSystem, id);
        CoreEnergy = Common.MINIMUM_QUANTUM_FOR_SUN_INT;
    }

    public int GetQuantumsInShield()
    {
        return initialQuantumsShield.Count();
    }

    public int GetID()
    {
        return ID;
    }

    public bool ContainsPoint(Vector3 point)
    {
        // The point's z is moved to the collider's depth so the bounds test compares only x and y.
        point.z = SunCollider.transform.position.z;

        return SunCollider.GetComponent<CircleCollider2D>().bounds.Contains(point);
    }

    public void SetDisposed(bool value)
    {
        disposed = value;
    }
}
