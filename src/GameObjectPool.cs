using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Pools GameObjects in order to avoid all overhead in Instantiate and Destroy calls. This is much faster than those and also avoids garbage cleanups
/// Example of usage:
/// GameObject go = _enemyPool.Spawn(Vector3.zero,Quaternion.identity); //extract enemies like this
/// _enemyPool.DestroyLike(go); //return it to the pool like this.
/// </summary>
public class GameObjectPool
{
    /// <summary>
    /// Reused as the growth step: an empty pool grows by a quarter of this.
    /// </summary>
    private int initialSize;
    private Common.GameObjectType type;
    private Universe universe;
    private SolarSystem solarSystem;
    
    /// <summary>
    /// Remembers the last parent used so returned objects go back under it.
    /// </summary>
    private Transform parentTransform;
    private int swarmCounterID = 0;

    private Stack<GameObject> availableGameObject = new Stack<GameObject>();
    private List<GameObject> allGameObject = new List<GameObject>();
    private HashSet<GameObject> spawnedGameObject = new HashSet<GameObject>();

    public void Init(Universe universe, SolarSystem solarSystem, bool isPlayerOwner, Common.GameObjectType type, int initialSize)
    {
        this.universe = universe;
        this.solarSystem = solarSystem;
        this.initialSize = initialSize;
        this.type = type;

        AddGameObjectToPool(initialSize);
    }


    private void AddGameObjectToPool(int amount)
    {
        // Continues numbering names after the objects already created.
        int GameObjectCount = allGameObject.Count+1;

        for (int i = 0; i < amount; i++)
        {
            GameObject go = null;
            switch (type)
            {
                // Solar systems, suns and unknown types create nothing, yet a null entry is still
                // pushed.
                case Common.GameObjectType.SOLARSYSTEM:
                    break;
                case Common.GameObjectType.SUN:
                    break;
                case Common.GameObjectType.SUNSPARKLE:
                    go = Common.CreateGameObject(Common.GameObjectType.SUNSPARKLE, universe);
                    go.name = "SUNSPARKLE " + (i + GameObjectCount);
                    if (solarSystem != null)
                    {
                        parentTransform = solarSystem.transform;
                    }
                    go.transform.parent = parentTransform; //Transform.parent is assigned so its parent can change
                    go.transform.position = Vector2.zero;
                    go.transform.rotation = Quaternion.identity;
                    break;
                case Common.GameObjectType.QUANTUM:
                  
                    go = Common.CreateGameObject(Common.GameObjectType.QUANTUM, universe);
                    go.name = "QUANTUM " + (i + GameObjectCount);

                    if (solarSystem != null)
                    {
                        go.GetComponent<Quantum>().SetSolarSystem(solarSystem);
                        parentTransform = solarSystem.transform;
                    }
                    
                    go.transform.parent = parentTransform; //Transform.parent is assigned so its parent can change
                    go.transform.position = Vector2.zero;
                    go.transform.rotation = Quaternion.identity;

                    if (solarSystem != null)
                    {
                        SpriteRenderer quantumrenderer = go.GetComponent<SpriteRenderer>();
                        quantumrenderer.sprite = solarSystem.quantumTexture;
                    }
                    break;
                case Common.GameObjectType.SWARM:
                    go = Common.CreateGameObject(Common.GameObjectType.SWARM, universe);
                    go.name = (solarSystem.gameObject.name + " SWARM " + swarmCounterID);
                    // Created inactive so Start does not run until it is spawned.
                    go.SetActive(false); // by default, it's desactivated else Start is called
                    go.GetComponent<Swarm>().SetID(swarmCounterID);
                    swarmCounterID++;
                    // Swarms live under the universe rather than a solar system.
                    parentTransform = universe.transform;
                    go.transform.parent = parentTransform; //Transform.parent is assigned so its parent can change
                    go.transform.position = Vector2.zero;
                    go.transform.rotation = Quaternion.identity;
                    break;
                default:
                    //do nothing
                    break;
            }

            allGameObject.Add(go);
            availableGameObject.Push(go);
        }
    }

    /// <summary>
    /// Checks if the pool has at least one object. If not, grows so it has "bunch" objects available
    /// </summary>
    public GameObject Spawn(Vector3 position, Quaternion rotation)
    {
        // The growth step is at least one, so an empty pool always refills.
        CheckMinimumPool(0, Math.Max(1, initialSize / 4));

        GameObject go = availableGameObject.Pop();

        go.transform.localPosition = position;        
        go.transform.localRotation = rotation;
        go.SetActive(true);
        // A new object gets Start from the engine; a reused one gets it by message to reinitialise.
        if (!spawnedGameObject.Add(go))
            go.SendMessage("Start");

        return go;
    }

    public GameObject Spawn()
    {
        return Spawn(Vector2.zero, Quaternion.identity);
    }

    /// <summary>
    /// Ensures a minimum amount in the pool. Grows the pool by "bunch" if not enough.
    /// </summary>
    /// <param name="min"> minimum amount in the pool</param>
    /// <param name="bunch">if pool grows, it grows by this bunch.</param>
    private void CheckMinimumPool(int min, int bunch)
    {
        if (!availableGameObject.Any())
        {           
            AddGameObjectToPool(bunch);
        }

        GameObject availableGO = availableGameObject.Peek();
        // Drops entries that are null or whose objects were destroyed, refilling the pool if that
        // empties it.
        while (availableGO == null)
        {
            availableGameObject.Pop();
            CheckMinimumPool(min,bunch);
            availableGO = availableGameObject.Peek();
        }
    }

    public bool DestroyLike(GameObject go)
    {
        if (go == null)
        {
            throw new Exception("SUNW GameObjectPool.DestroyLike Gameobject to be destroyed is already null!!!");
        }

        // Objects may have been reparented while in use.
        go.transform.parent = parentTransform; // in case it was reparented somewhere
        //notify the game object that it's going back to the pool
        if (go.GetComponent<IEventHandlerRemover>() != null)
        {
            go.GetComponent<IEventHandlerRemover>().RemoveHandler();
        }

        if (go.GetComponent<IDisposedProperty>() != null)
        {
            go.GetComponent<IDisposedProperty>().SetDisposed(false);
        }

        // bring object to pool
        availableGameObject.Push(go);
        // Moved far away before deactivating so it cannot overlap anything in play.
        go.transform.position = new Vector2(-1000, -1000);
        go.SetActive(false);
       
        return true;
    }
}
