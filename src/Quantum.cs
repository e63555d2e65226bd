/*
 * Moves one pooled game object through a small state machine. It starts by heading to a random
 * point on the outer shield circle, then drifts inside the shield ring, and can be sent swarming
 * toward a moving target where it either feeds a SunCore or attacks it. Update dispatches on
 * quantumStatus each frame, and the DYING state moves toward a collapse object or a scattered
 * point and then destroys the quantum. Every destroy path raises OnQuantumDestroy, resets fields
 * through Dispose and returns the object to solarSystem.QuantumPool, so SetSolarSystem must be
 * called before any of them.
 */
using UnityEngine;
using System;

public class Quantum : MonoBehaviour, IDisposable, IDisposedProperty, IEventHandlerRemover
{
    /// <summary>
    /// Set once the local distance passes the mid shield radius; from then on UpdateOrbiting keeps
    /// the quantum between the inner and outer radius.
    /// </summary>
    public bool isInOrbit;
	public GameObject Selector;
    /// <summary>
    /// Drives the Update switch; FROZEN and VOID do nothing per frame.
    /// </summary>
    public MovementType quantumStatus = MovementType.FROZEN;
	/// <summary>
	/// Orbit velocity per second, scaled by speed; replaced by MoveQuantumInOrbit and negated on a
	/// bounce.
	/// </summary>
	public Vector2 randomDisplacementVector;
	public GameObject sunWhereCollapseTo;
	
    public Common.TypeOfSwarm typeOfSwarm = Common.TypeOfSwarm.VOID;
	public Swarm swarm;
    public Vector2 swarmDestionationPosition;
    public GameObject destinationObjectForTheSwarm;

    public GameObject SunOwner;
    public bool IsInitialShield = false;

    public string DebugLastSunBeforeSwarm;

    public float orbitingMagnitude;

    /// <summary>
    /// 1 while drifting outward after ActivateOrbitingQuantum, 0.3 once in orbit.
    /// </summary>
    private float speed = 0.5f;
  
    // internal

    private Transform cacheTransform;

    #region Properties

    /// <summary>
    /// Per-frame offset added to the swarm step, between -0.0009 and 0.0009 (0.01 * -9 / 100 at the
    /// low end), so swarming quanta arrive at slightly different times.
    /// </summary>
    private float randomSpeed = 0;

    /// <summary>
    /// Static, so it counts Update calls of all quanta together and the bounds check runs on
    /// whichever quantum pushes it past the limit.
    /// </summary>
    private static int updateCount = 0;

    private Vector2 centerOfDestinationWhenSwarmed;

    /// <summary>
    /// Used by MoveToDying only while DieDestinationObject is null.
    /// </summary>
    private Vector3 DieDestinationWhenDisperd;
    private GameObject DieDestinationObject;

    /// <summary>
    /// Local-space target on the outer shield circle for the GOINGTOORBIT phase.
    /// </summary>
    public Vector2 orbitingDestinationPoint;
    /// <summary>
    /// Reset to 0 and checked against 0 after each increment, so UpdateOrbiting runs every frame.
    /// </summary>
    private int toggleUpdateStationary = 0;

    /// <summary>
    /// With a threshold of 1 the swarm target is refreshed every frame while the target object
    /// exists.
    /// </summary>
    private int updateSwarmDestinationCounter = 0;
    /// <summary>
    /// Offset added to the target's position so quanta spread around it instead of stacking on one
    /// point.
    /// </summary>
    private Vector2 randomVectorForSwarmDestinationPosition;

    private bool einstenRosenSuspended = false;

    #endregion

    public bool Disposed { get; set; }

    public enum MovementType
    {
        FROZEN, ORBITING, GOINGTOORBIT, SWARMING, DYING, VOID
    }

    #region Events
    public delegate void OnQuantumDestroyHandler(GameObject quantum);
    public event OnQuantumDestroyHandler OnQuantumDestroy;

    public delegate void OnQuantumChangedOwnerHandler(GameObject quantum);
    public event OnQuantumChangedOwnerHandler OnQuantumChangedOwner;

    public delegate void OnSparkleRequestHandler(Quantum quantum);
    public event OnSparkleRequestHandler OnSparkleRequest;

    #endregion

    public bool StopMoveQuantumInvoke { get; set; }

    public bool IsInTransfer { get; set; }
    public bool EinstenRosenSuspended
    {
        get
        {
            return einstenRosenSuspended;
        }
        set
        {
            einstenRosenSuspended = value;
            // Every assignment, false included, moves the reset to false to five seconds later.
            CancelInvoke("EinsteinRosenSuspendedReset");
            Invoke("EinsteinRosenSuspendedReset", 5f);
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it silently stops the reset.
    /// </summary>
    void EinsteinRosenSuspendedReset()
    {
        einstenRosenSuspended = false;
    }


	// Use this for initialization
	void Start ()
    {
        // justBorn is true, so ResetStatusToOrbit is skipped and fields set before Start survive.
        ActivateGoingToOrbitQuantum(true);
	}
	
    void Awake()
    {
        // Awake runs before Start, so the movement methods can rely on cacheTransform.
        cacheTransform = transform;
    }

	// Update is called once per frame
	void Update ()
    {
        // A quantum in transfer skips even the far-away bounds check.
        if (IsInTransfer) return;
        
        updateCount++;
        if (updateCount > Common.UPDATE_OPTIMIZATION)
        {
            // Any world coordinate beyond 999 units means the quantum has drifted off, so it is
            // destroyed.
            if (Math.Abs(transform.position.x) > 999 ||
                Math.Abs(transform.position.y) > 999)
            {
                DestroyQuantum(1);
            }
            updateCount = 0;
        }

        // Dispose inside DestroyQuantum sets the status to FROZEN, so a quantum destroyed by the
        // bounds test makes no move in the switch below.
        if (!gameObject.activeSelf) return;

        switch(quantumStatus)
        {
            case MovementType.ORBITING:
                toggleUpdateStationary++;
                if (toggleUpdateStationary >= 0)
                {
                    toggleUpdateStationary = 0;
                    UpdateOrbiting();
                }

                break;

            case MovementType.GOINGTOORBIT: UpdateGoingToOrbit(); break;

            case MovementType.SWARMING: UpdateSwarm(); break;

            case MovementType.DYING: MoveToDying(DieDestinationObject, true); break;

            default: break;
        }
    }

    void ActivateGoingToOrbitQuantum(bool justBorn)
    {
        // The angle is an integer from 0 to 359.
        orbitingDestinationPoint = Common.PointOnCircle(Common.SUN_SHIELD_OUTER_RADIUS, UnityEngine.Random.Range(0, 360));
        
        // A reused quantum clears its old swarm and death targets first.
        if (!justBorn)
        {
            ResetStatusToOrbit();
        }

        quantumStatus = Quantum.MovementType.GOINGTOORBIT;
        isInOrbit = false;

           
    }

    void ActivateOrbitingQuantum()
    {
        quantumStatus = Quantum.MovementType.ORBITING;
        
        isInOrbit = false;

        ResetSelector(1);
        
        // The first drift vector scales a random unit-circle point by a length between the inner
        // and outer radius.
        randomDisplacementVector = UnityEngine.Random.insideUnitCircle * UnityEngine.Random.Range(Common.SUN_SHIELD_INNER_RADIUS, Common.SUN_SHIELD_OUTER_RADIUS);

        speed = 1f;

        // Each activation replaces the repeating call. Only StopMoveQuantumInvoke pauses it.
        CancelInvoke("MoveQuantumInOrbit");
        // The zero delay replaces the vector above at once unless StopMoveQuantumInvoke is set, in
        // which case it is kept until the quantum passes the mid radius.
        InvokeRepeating("MoveQuantumInOrbit", 0f, Common.SECONDS_FOR_NEW_POSITION_FOR_QUANTUM_IN_ORBIT);
    }

   
    void MoveQuantumInOrbit()
    {
        if (StopMoveQuantumInvoke) return;
        randomDisplacementVector = UnityEngine.Random.insideUnitCircle * Common.SUN_ATMOSPHERE_RADIUS * 0.7f;
    }



    void UpdateGoingToOrbit()
    {
        float step = 0.1f * UnityEngine.Time.deltaTime; // Quantum speed

       cacheTransform.localPosition = Vector2.MoveTowards(cacheTransform.localPosition, orbitingDestinationPoint, step);

       orbitingMagnitude = cacheTransform.localPosition.magnitude;

       // Exact equality works because MoveTowards returns the target itself once it is within one
       // step.
       if ((Vector2)cacheTransform.localPosition == orbitingDestinationPoint)
       {
           ActivateOrbitingQuantum();
       }

    }

    void UpdateOrbiting()
    {
        Vector3 originalPosition = cacheTransform.position;
        // The move is done in world space while the ring test below uses local space, so the
        // parent is taken to be the sun's centre.
        cacheTransform.position = (Vector2)cacheTransform.position + randomDisplacementVector * UnityEngine.Time.deltaTime * speed;

        orbitingMagnitude = cacheTransform.localPosition.magnitude;
        if (orbitingMagnitude > Common.SUN_SHIELD_MID_RADIUS)
        {
            isInOrbit = true;
            speed = 0.3f;
            StopMoveQuantumInvoke = false;
        }

        if (isInOrbit)
        {
            orbitingMagnitude = cacheTransform.localPosition.magnitude;
            if (orbitingMagnitude < Common.SUN_SHIELD_INNER_RADIUS ||
                orbitingMagnitude > Common.SUN_SHIELD_OUTER_RADIUS)
            {
                // Bounce: undo this frame's move and reverse direction.
                cacheTransform.position = originalPosition;
                randomDisplacementVector = -randomDisplacementVector;
            }

        }


    }

    /// <summary>
    /// The swarm parameter keeps its reference after ResetStatusToOrbit sets the field to null, so
    /// the quantum can still be removed from that swarm's list.
    /// </summary>
    void TransferQuantumToSunCoreFromSwarm(SunCore destination, Swarm swarm)
    {
        gameObject.transform.parent = destination.gameObject.transform;
        gameObject.transform.localScale = Common.QUANTUM_SIZE;

       destination.AddQuantumToCore(this);

       ActivateGoingToOrbitQuantum(false);

        // Set after the orbit reset so the repeating call started later keeps the initial drift
        // vector until the mid radius is reached.
        StopMoveQuantumInvoke = true;

       if(swarm != null)
        swarm.RemoveQuantumFromList(gameObject);
    }


    /// <summary>
    /// If the core accepts energy the quantum is used up; otherwise it joins the core's orbit. A
    /// missing or disposed core destroys it, and a disposed quantum is left untouched.
    /// </summary>
    void AddQuantumToCoreOrToOrbit(GameObject sunWhereCollapse)
    {
        if (sunWhereCollapse == null) return;
        var sunCore = sunWhereCollapse.GetComponentInChildren<SunCore>();

        if (!Disposed)
        {
            if (sunCore != null && !sunCore.Disposed)
            {
                if (sunCore.IncreaseCoreEnergy())
                {
                    DestroyQuantum(2);

                    if (OnSparkleRequest != null) OnSparkleRequest(this);

                    if (solarSystem == null)
                    {
                        throw new Exception("SUNW solarSystemt null " + gameObject.name);
                    }
                }
                else
                {
                    TransferQuantumToSunCoreFromSwarm(sunCore, swarm);
                }
            }
            else
            {
                Debug.Log(string.Format("SUNW Quantum.MoveToCollapsing Quantum {0} has no final destination", gameObject.name));
                DestroyQuantum(6);
            }
        }
        else
        {
            Debug.Log(string.Format("SUNW Quantum.MoveToCenterOfSwarmDestinationAndDestroy quantum {0} is disposed", name));
        }
    }
    


    public void SwarmTo(Vector2 destination, Vector2 centerOfDestination, Common.TypeOfSwarm typeOfSwarm,
        GameObject destinationObject, Vector2 randomVector)
    {
        this.typeOfSwarm = typeOfSwarm;
        randomVectorForSwarmDestinationPosition = randomVector;
        destinationObjectForTheSwarm = destinationObject;
        // Random.Range with ints excludes 10, giving -9 to 9.
        randomSpeed = 0.01f * UnityEngine.Random.Range(-9, 10)/100f;

        swarmDestionationPosition = destination;
        centerOfDestinationWhenSwarmed = centerOfDestination;

        quantumStatus = MovementType.SWARMING;


    }


    /// <summary>
    /// Hands its own solar system to the core as the attacker and then destroys itself.
    /// </summary>
    public void AttackSun(GameObject sun)
    {
        if (sun == null) return;
        var sunCore = sun.GetComponentInChildren<SunCore>();

        sunCore.SufferQuantumAttack(solarSystem);

        DestroyQuantum(3);

    }


    void UpdateSwarm()
    {
        // randomSpeed is added per frame, not per second.
        float step = Common.QUANTUM_SPEED * UnityEngine.Time.deltaTime + randomSpeed; // Quantum speed

        isInOrbit = false;

        updateSwarmDestinationCounter++;
        if (updateSwarmDestinationCounter >= 1 && destinationObjectForTheSwarm != null)
        {
            swarmDestionationPosition = (Vector2)destinationObjectForTheSwarm.transform.position +
                randomVectorForSwarmDestinationPosition;
            updateSwarmDestinationCounter = 0;
        }
        
        cacheTransform.position = Vector2.MoveTowards(cacheTransform.position, swarmDestionationPosition, step);

        // On arrival ADDSUN feeds or joins the target and ATTACK damages it; any other type leaves
        // the quantum waiting at the point in SWARMING.
        if ((Vector2)cacheTransform.position == swarmDestionationPosition)
        {
            step = 0;
            switch(typeOfSwarm)
            {
                case Common.TypeOfSwarm.ADDSUN: ResetSelector(2);
                    AddQuantumToCoreOrToOrbit(destinationObjectForTheSwarm); break;

                case Common.TypeOfSwarm.ATTACK: ResetSelector(3);
                    AttackSun(destinationObjectForTheSwarm); break;

                default : break;
            }

        }

    }




	/// <summary>
	/// The quadratic step is 50 * dt * dt per frame, e.g. dt 0.02 gives 0.02 units, so slower frame
	/// rates move faster per second. A destination object is tracked every frame; otherwise the
	/// dispersal point is used.
	/// </summary>
	void MoveToDying(GameObject destinationGO, bool quadraticSpeed)
	{
        Vector3 finalPosition = DieDestinationWhenDisperd;
        if (destinationGO != null)
            finalPosition = destinationGO.transform.position;

		// Setting the status here lets a direct call keep running through Update on later frames.
		quantumStatus = MovementType.DYING;
		
        float step = 50 * UnityEngine.Time.deltaTime * UnityEngine.Time.deltaTime;
        if (!quadraticSpeed) step = Common.QUANTUM_SPEED* UnityEngine.Time.deltaTime;

        cacheTransform.position = Vector2.MoveTowards(cacheTransform.position, finalPosition, step);
       
        if((Vector2)cacheTransform.position == (Vector2)finalPosition)
        {
            if (OnSparkleRequest != null && !Disposed)
                OnSparkleRequest(this);
            DestroyQuantum(4);
        }
	}

    /// <summary>
    /// Removes every subscriber from all three events so a pooled quantum does not carry old
    /// listeners into its next use.
    /// </summary>
    public void RemoveHandler()
    {
        if (OnSparkleRequest != null)
            foreach (System.Delegate d in OnSparkleRequest.GetInvocationList())
            {
                OnSparkleRequest -= (OnSparkleRequestHandler)d;
            }

        if (OnQuantumChangedOwner != null)
            foreach (System.Delegate d in OnQuantumChangedOwner.GetInvocationList())
            {
                OnQuantumChangedOwner -= (OnQuantumChangedOwnerHandler)d;
            }

        if (OnQuantumDestroy != null)
            foreach (System.Delegate d in OnQuantumDestroy.GetInvocationList())
            {
                OnQuantumDestroy -= (OnQuantumDestroyHandler)d;
            }

    }

    /// <summary>
    /// Needed by DestroyQuantum for the pool and by AttackSun.
    /// </summary>
    SolarSystem solarSystem;

    public void SetSolarSystem(SolarSystem solarSystem)
    {
        this.solarSystem = solarSystem;
    }
    public SolarSystem GetSolarSystem()
    {
        return solarSystem;
    }

    public void ActivateSelector()
    {
        if (Selector != null)
            Selector.SetActive(true);
    }

    public void ResetSelector(int debug)
    {
        if (Selector != null)
           Selector.SetActive(false);
    }

    /// <summary>
    /// World position with z dropped.
    /// </summary>
    public Vector2 GetPosition()
    {
        return transform.position;
    }

    public void SetDestroyTimer(float delay)
    {
        // The collapse target is the quantum itself, so on the first DYING frame its position
        // already matches and it is destroyed.
        Invoke("CollapseToAndDieLocal", delay);
    }
    public void CollapseToAndDieLocal()
    {
        CollapseToAndDie(gameObject);
    }

    /// <summary>
    /// Listeners are told before Dispose clears the fields. Dispose does not set Disposed;
    /// SetDisposed does.
    /// </summary>
    public void DestroyQuantum(int info)
    {
        if(OnQuantumDestroy != null)
            OnQuantumDestroy(gameObject);

        Dispose();
        solarSystem.QuantumPool.DestroyLike(gameObject);

    }
    public void DestroyQuantum(bool forceSparkle)
    {
        if (OnSparkleRequest != null)
            OnSparkleRequest(this);

        DestroyQuantum(5);
    }
    /// <summary>
    /// Picks a point within 20 units of the world origin, but an earlier DieDestinationObject still
    /// takes precedence.
    /// </summary>
    public void DisperdQuantum()
    {
        DieDestinationWhenDisperd = UnityEngine.Random.insideUnitCircle * 20;
        quantumStatus = MovementType.DYING;
    }

    public void CollapseToAndDie(GameObject destination)
    {
        DieDestinationObject = destination;
        quantumStatus = MovementType.DYING;
    }

    public void Dispose()
    {
        isInOrbit = false;
        quantumStatus = MovementType.FROZEN;
        typeOfSwarm = Common.TypeOfSwarm.VOID;
        swarm = null;
        swarmDestionationPosition = Vector2.zero;
        randomDisplacementVector = Vector2.zero;
        destinationObjectForTheSwarm = null;
        DieDestinationObject = null;
        sunWhereCollapseTo = null;
        SunOwner = null;
        IsInitialShield = false;

        ResetSelector(6);
    }

    /// <summary>
    /// Unlike Dispose, this keeps status, isInOrbit and SunOwner.
    /// </summary>
    void ResetStatusToOrbit()
    {
        typeOfSwarm = Common.TypeOfSwarm.VOID;
        swarm = null;
        swarmDestionationPosition = Vector2.zero;
        randomDisplacementVector = Vector2.zero;
        destinationObjectForTheSwarm = null;
        DieDestinationObject = null;
        sunWhereCollapseTo = null;
        IsInitialShield = false;

        ResetSelector(6);

       
    }

    public void SetDisposed(bool value)
    {
        Disposed = value;
    }

}
