/*
 * A Unity component that groups quantum objects into one swarm, sends them toward a point or sun,
 * and tracks selection. Init takes quantums through TransferQuantumsToSwarm, parents them under
 * the swarm and subscribes RemoveQuantumFromList to their destroy and owner-change events. When
 * the list empties, the swarm returns itself to the solar system's SwarmPool and disposes.
 * Movement goes through the SwarmTo overloads, which end by handing each quantum its own scattered
 * target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Common;

public class Swarm : MonoBehaviour, IDisposable, IDisposedProperty, IEventHandlerRemover {

    public string SwarmQuantumsOwner;
    public bool IsGeneratedAsReward = false;

    private int backRequestCounter = 0;
    private bool backRequested = false;

    public List<GameObject> quantumsSwarm;
    private TypeOfSwarm typeOfSwarm;

    private Universe universe;
    private SolarSystem solarSystem;

    public GameObject destinationSun;
    private bool destroyAlreadyRequested;
    private bool isSelected = false;

    private Vector2 currentPosition { get; set; }
    public bool isPlayerOwner { get; set; }

    public Vector2 Destination { get; set; }

    private int ID;

    private bool disposed = false;

    public bool Disposed
    {
        get { return disposed; }
    }

    private void Start()
    {
    }

    private void Update()
    {
        // An emptied swarm is torn down here once; destroyAlreadyRequested stops later frames from
        // repeating it.
        if (quantumsSwarm.Count > 0)
        {
            if (GetIsSelected())
            {
                foreach (GameObject go in quantumsSwarm.Where(go => go != null))
                {
                    // The swarm's position is taken from the first non-null quantum.
                    currentPosition = go.transform.position;
                    break;
                }
            }
        } else if (!destroyAlreadyRequested)
        {
            ResetSelector();
            DestroySwarm();
            destroyAlreadyRequested = true;
        }
    }

    private void SwarmTo(Vector2 destination)
    {
        Destination = destination;

        foreach (var go in quantumsSwarm.Where(go => go != null)) {
            // Each quantum gets a random offset within a circle of radius
            // SUN_ATMOSPHERE_RADIUS_WORLD_COORDINATES / 4, so the swarm spreads around the target
            // instead of stacking on it.
            var offset = UnityEngine.Random.insideUnitCircle * SUN_ATMOSPHERE_RADIUS_WORLD_COORDINATES / 4;
            // Destination ends up holding the target of the last quantum processed, not the centre
            // point.
            Destination = destination + offset;
            go.GetComponent<Quantum>().SwarmTo(destination + offset, destination, typeOfSwarm, destinationSun, offset);
        }
    }

    public void RemoveHandler()
    {

    }

    public void Dispose()
    {
        disposed = true;
        // CancelInvoke stops any Invoke calls still scheduled on this component.
        CancelInvoke();
		ResetSelector ();
        destinationSun = null;
    }

    public int GetID()
    {
        return ID;
    }

    public void SetID(int ID)
    {
        this.ID = ID;
    }

    public bool GetIsSelected()
    {
        return isSelected;
    }

    public Vector3 GetPosition()
    {
        // With no non-null quantum left, the last stored position is returned unchanged.
        foreach (GameObject go in quantumsSwarm.Where(go => go != null))
        {
            currentPosition = go.transform.position;
            break;
        }
        return currentPosition;
    }

    public TypeOfSwarm GetTypeOfSwarm()
    {
        return typeOfSwarm;
    }

    public int GetTotalQuantums()
    {
        return quantumsSwarm.Count;
    }

    public GameObject GetDestinationSun()
    {
        return destinationSun;
    }

    public SolarSystem GetSolarSystem()
    {
        return solarSystem;
    }

    /// <summary>
    /// Calling this on a selected swarm deselects it, so it behaves as a toggle.
    /// </summary>
    public void SetPositionAndActivateSelector(Vector2 position)
    {
        currentPosition = position;

        if (isSelected)
        {
            ResetSelector();
        } else
        {
            ActivateSelector();
        }
    }

    public void ActivateSelector()
    {
        isSelected = true;

        // The flag is set before the solar system resets the swarm and sun core selectors, then
        // every quantum's selector is activated.
        solarSystem.ResetSwarmSelectors();
        solarSystem.ResetSunCoreSelectors();

        foreach (GameObject go in quantumsSwarm.Where(go => go != null))
        {
             go.GetComponent<Quantum>().ActivateSelector();
        }
    }

    public void ResetSelector()
    {
        isSelected = false;

        foreach (GameObject go in quantumsSwarm.Where(go => go != null))
        {
             go.GetComponent<Quantum>().ResetSelector(5);
        }
    }

    public void SetSunForAddOrAttack(GameObject sun) {
        destinationSun = sun;
    }

    public void DestroySwarm()
    {
        // The object goes back to the pool only when a solar system was set, but Dispose runs in
        // both cases.
        if (solarSystem != null)
        {
            solarSystem.SwarmPool.DestroyLike(gameObject);
        }
        Dispose();
    }

    #region methode generales

    public void Init(List<GameObject> quantumList, TypeOfSwarm type, Universe universe, SolarSystem solarSystem, bool isPlayerOwner)
    {
        this.solarSystem = solarSystem;
        this.isPlayerOwner = isPlayerOwner;

        transform.parent = universe.gameObject.transform;

        try
        {
            // The count is clamped to MAXIMUM_QUANTUM_PER_SWARM; for example, 30 quantums against
            // a limit of 20 request 20.
            TransferQuantumsToSwarm(ref quantumList, ref this.quantumsSwarm, Mathf.Clamp(quantumList.Count, 0, System.Convert.ToInt32(MAXIMUM_QUANTUM_PER_SWARM)));
        }
        catch (System.Exception)
        {
            throw;
        }

        foreach (GameObject go in quantumsSwarm.Where(go => go != null))
        {
            Quantum quantum = go.GetComponent<Quantum>();
            quantum.swarm = this;
            go.transform.parent = transform;
            go.transform.localScale = QUANTUM_SIZE;
            quantum.typeOfSwarm = type;
            // Both events use the same handler, so a quantum that changes owner leaves the swarm
            // just as a destroyed one does.
            quantum.OnQuantumDestroy += RemoveQuantumFromList;
            quantum.OnQuantumChangedOwner += RemoveQuantumFromList;
        }
        typeOfSwarm = type;
        // The back-request state is cleared so that a reused swarm counts BackToNearestSun calls
        // from zero.
        backRequested = false;
        backRequestCounter = 0;
        ResetSelector();
    }

    public void SwarmTo(GameObject destination)
    {
        if (destination == null)
        {
            return;
        }

        // Only ADDSUN and ATTACK record the sun; other types just move to its position.
        if (typeOfSwarm == TypeOfSwarm.ADDSUN || typeOfSwarm == TypeOfSwarm.ATTACK)
        {
            SetSunForAddOrAttack(destination);
        }

        SwarmTo(destination.transform.position);
    }

    public void SwarmTo(GameObject destination, TypeOfSwarm type)
    {
        typeOfSwarm = type;
        SwarmTo(destination);
    }
    #endregion

    public void StopSwarm()
    {
        typeOfSwarm = TypeOfSwarm.ORPHAN;
        // The type becomes ADDSUN even when GetNearestSun returns null and SwarmTo returns early
        // without moving.
        SwarmTo(solarSystem.GetNearestSun(GetPosition()), TypeOfSwarm.ADDSUN);
    }

    public void BackToNearestSun()
    {
        backRequestCounter++;
        // The counter is incremented before the test, so the sixth call triggers StopSwarm, and
        // only once until Init runs again.
        if (!backRequested && backRequestCounter > 5)
        {
            backRequested = true;
            StopSwarm();
        }
    }

    public void RemoveQuantumFromList(GameObject quantum)
    {
        lock (quantumsSwarm)
        {
            quantumsSwarm.Remove(quantum);
        }
        // An empty swarm clears its destination sun and destroys itself.
        if (quantumsSwarm.Count == 0)
        {
            destinationSun = null;
            DestroySwarm();
        }
    }

    public void SetDisposed(bool value)
    {
        this.disposed = value;
    }
}
