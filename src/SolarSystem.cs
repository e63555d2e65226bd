using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Clase que representa una constelación. Crea soles y swarms de planetas.
/// </summary>
public class SolarSystem : MonoBehaviour, IDisposable, IDisposedProperty
{
    /// <summary>
    /// Evento lanzado cuando se ha destruido un sol.
    /// </summary>
    /// <param name="solarSystem">Constelación a la que pertenece el sol</param>
    /// <param name="sun">Sol que se ha destruido</param>
    public delegate void OnSunDestroyedHandler(SolarSystem solarSystem, GameObject sun);
    public event OnSunDestroyedHandler OnSunDestroyed;

    /// <summary>
    /// Evento lanzado cuando se emite una onda gravitatoria tras la aniquilación de un sol operativo
    /// </summary>
    /// <param name="solarSystem">Consetalción a la que pertenece el sol</param>
    /// <param name="position">Posición en coordenadas Unity de la onda gravitatoria</param>
    public delegate void OnSunBoomHandler(SolarSystem solarSystem, Vector2 position);
    public event OnSunBoomHandler OnSunBoom;

    public bool IsDebugging = false;                // True si se están realizando trazas
    private Universe universe;                      // Referencia a la instancia Universe que la contiene

    private int model;                              // Modelo de constelación
    public Sprite quantumTexture { get; set; }       // Textura del cuántum
    public Sprite sunTexture { get; set; }           // Textura del sol
    public Sprite sunAuraTextures { get; set; }     // Textura del aura del sol
    public Color sunCoronaColors { get; set; }      // Tinte de la corona del sol
    public bool IsPlayerOwner { get; set; }         // True si la constelación es del jugador
    public bool IsAIOwner { get; set; }             // True si la constelación es de la AI
    private bool flagLastWeakOrStrong = false;      // Para alternar atacando a constelaciones débiles y fuertes
    public bool rotatingSun;                        // True si los soles de la constelación rotan

    public GameObject sunBoom { get; set; }         // Prefab de la explosión del sol
    public GameObject sunDestroy { get; set; }      // Prefab de la destrucción del sol

    // Componentes de cada sol de la constelación
    public List<GameObject> ListOfSuns { get; set; }     // Lista de los soles que componen cada constelación

    private bool disposed = false;                  // true if dispose etc were called, so that there's no disposal after it

    public bool Disposed { get { return disposed; } }

    void Start()
    {
    }

    public void Dispose()
    {
        disposed = true;        // Prevent disposing twice
        CancelInvoke();         // Canceling all the Invokes
        quantumTexture = null;  // Releasing texture
        sunTexture = null;      // Releasing texture

        // Liberación de la lista de soles
        Common.DisposeCollection<SunCore>(ListOfSuns);
    }

    /// <summary>
    /// Devuelve una referencia a la instancia Universe que gestiona la simulación actual
    /// </summary>
    /// <returns>Referencia a la instancia Universe</returns>
    public Universe GetUniverse()
    {
        return universe;
    }

    /// <summary>
    /// Devuelve el ID de la constelación. 0 - Player, 1 - AI
    /// </summary>
    /// <returns>ID de la constelación</returns>
    public int GetID()
    {
        return model;
    }

    /// <summary>
    /// Pool de cuántums para reutilizar los elementos
    /// </summary>
    public GameObjectPool QuantumPool { get; set; }

    /// <summary>
    /// Pool de swarms para reutilizar los elementos
    /// </summary>
    public GameObjectPool SwarmPool { get; set; }

    /// <summary>
    /// Obtiene un sol cuyo ID de sol sea el indicado
    /// </summary>
    /// <param name="ID">ID buscado</param>
    /// <returns>Referencia a GameObject del Sol</returns>
    public GameObject GetSunByID(int ID)
    {
        foreach (var sun in ListOfSuns.Where(go => go != null))
        {
            if (sun != null)
            {
                if (sun.GetComponentInChildren<SunCore>() != null)
                {
                    if (sun.GetComponentInChildren<SunCore>().GetID() == ID) return sun;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Obtiene una lista de nuevos cuántums
    /// </summary>
    /// <param name="amount">Cantidad de cuántums solicitados</param>
    /// <returns>La lista del los nuevos cuántums</returns>
    public List<UnityEngine.GameObject> GetListOfNewQuantum(int amount)
    {
        List<UnityEngine.GameObject> listOfNewQuantum = new List<UnityEngine.GameObject>();
        for (int i = 0; i < amount; i++)
        {
            listOfNewQuantum.Add(GetNewQuantum());
        }
        return listOfNewQuantum;
    }

    /// <summary>
    /// Obtiene la suma total de cuántums de la Constelación que están en el núcleo
    /// </summary>
    /// <returns>Suma total de los cuántos</returns>
    public int GetTotalQuantumsInCore()
    {
        int value = 0;
        foreach (var sun in ListOfSuns.Where(go => go != null))
        {
            // Obtenemos la referencia al componente SunCore de la instancia de Sun
            SunCore sunCore = sun.GetComponentInChildren<SunCore>();
            if (sunCore != null)
            {
                value += sunCore.GetTotalQuantumsInCore();
            }
        }
        return value;
    }

    /// <summary>
    /// Obtiene la suma total de cuántums de la Constelación que están en los swarms
    /// </summary>
    /// <returns>Suma total de los cuántos</returns>
    public int GetTotalQuantumsInSwarm()
    {
        int value = 0;
        foreach (var swarm in universe.GetSwarms(this))
        {
            value += swarm.GetTotalQuantums();
        }
        return value;
    }

    /// <summary>
    /// Obtiene la suma total de cuántums de la constelación incluyendo los cuántums en el núcleo, en los
    /// swarms y los soles.
    /// </summary>
    /// <returns>La suma total de cuántums de la constelación</returns>
    public int GetTotalQuantumsInSolarSystem()
    {
        // Adds one per sun on top of core and swarm counts, so a faction with 30 in cores, 10 in
        // swarms and 2 suns reports 42.
        return GetTotalQuantumsInCore() + GetTotalQuantumsInSwarm() + ListOfSuns.Count; // el coeficiente en los planetas lo marca el tamaño
    }

    /// <summary>
    /// Obtiene el número de soles creados
    /// </summary>
    /// <returns>Integer con el número de soles que forman parte de esta constelación</returns>
    public int GetNumberOfSuns()
    {
        if (ListOfSuns != null) return ListOfSuns.Count();
        return 0;
    }

    /// <summary>
    /// Obtiene el número de soles en estado operacional
    /// </summary>
    /// <returns>Integer con el número de soles en estado operacional</returns>
    public int GetNumberOfSunsActive()
    {
        int value = 0;
        foreach (var sun in ListOfSuns)
        {
            // Unlike the other loops this one does not skip null entries or suns without a
            // SunCore.
            value += (sun.GetComponentInChildren<SunCore>().SunIsActive) ? 1 : 0;
        }
        return value;
    }

    /// <summary>
    /// Obtiene el número de soles que son susceptibles de ser atacados (no los tutoriales)
    /// </summary>
    /// <returns></returns>
    public int GetNumberOfAttackableSuns()
    {
        int value = 0;
        foreach (var sun in ListOfSuns)
        {
            value += (sun.GetComponentInChildren<SunCore>().IsAttackable) ? 1 : 0;
        }
        return value;
    }

    /// <summary>
    /// Agrega un nuevo sol a la constelación
    /// </summary>
    /// <param name="initialShield">True si inicialmente se crea con Escudo sólo</param>
    /// <param name="initialCore">True si inicialmente se crea con Núcleo sólo</param>
    /// <param name="position">Posición en la que se creará el sol</param>
    /// <param name="forTutorial">True si el sol es para un tutorial</param>
    /// <returns>Referencia a GameObject generado</returns>
    public GameObject AddSun(bool initialShield, bool initialCore, Vector2 position, bool forTutorial = false)
    {
        if (ListOfSuns == null) ListOfSuns = new List<UnityEngine.GameObject>();

        // Calculamos una nueva posición para el sol
        Vector2 newSunPosition = position;

        // Creamos la instancia de Sun, que contiene el componente SunCore que ejecuttará todo
        GameObject newSun = Common.CreateGameObject(Common.GameObjectType.SUN, universe, newSunPosition);
        newSun.GetComponentInChildren<SunCore>().IsRotatingSun = rotatingSun;

        // Establecemos las relaciones entre el Sol y demás elementos
        newSun.transform.parent = transform;


        // Calculamos cuál sera el ID que tendrá el sol
        int solIDholder = -1;
        foreach (GameObject sunGO in ListOfSuns)
        {
            int currentSunID = sunGO.GetComponentInChildren<SunCore>().GetID();
            if (currentSunID > solIDholder)
            {
                solIDholder = currentSunID;
            }
        }
        // New ID is one above the highest existing ID (starts at 0 with an empty list), so IDs
        // stay unique even after suns are removed and leave gaps.
        solIDholder++;

        // Guardamos una referencia al sol en la lista de soles que contiene este sistema solar
        ListOfSuns.Add(newSun);

        // Inicializamos componentes para el sol
        if (initialShield)
        {
            newSun.GetComponentInChildren<SunCore>().InitWithShield(universe, this, solIDholder, forTutorial);
        } else if (initialCore)
        {
            newSun.GetComponentInChildren<SunCore>().InitWithCore(universe, this, solIDholder);
        } else
        {
            newSun.GetComponentInChildren<SunCore>().Init(universe, this, solIDholder);
        }

        // Subscribing after Init means events raised during initialisation are not forwarded to
        // SolarSystem listeners.
        newSun.GetComponentInChildren<SunCore>().OnSunDestroyed += SunDestroyed;
        newSun.GetComponentInChildren<SunCore>().OnSunBoom += SunBoom;

        return newSun;
    }

    /// <summary>
    /// Inicializa la constelación
    /// </summary>
    /// <param name="universe">Referencia a la instancia Universe existente</param>
    /// <param name="model">Modelo de constelación</param>
    /// <param name="position">Posición inicial de la constelación</param>
    /// <param name="isPlayerOwner">Valor true si la constelación es del jugador</param>
    /// <param name="isAIOwner">Valor true si la constelación es de la AI</param>
    /// <param name="forTutorial">Parámetro para indicar si es para Tutorial (valor por omisión false)</param>
    /// <param name="rotatingSun">Valor true si los soles rotan (valor por omisión false)</param>
    public void Init(Universe universe, int model, Vector2 position, bool isPlayerOwner, bool isAIOwner, bool forTutorial = false, bool rotatingSun = false)
    {
        this.universe = universe;
        IsPlayerOwner = isPlayerOwner;
        IsAIOwner = isAIOwner;
        this.model = model;
        sunTexture = universe.sunTextures[model];   // Asigna la textura del sol de manera dinámica
        sunAuraTextures = universe.sunAuraTextures[model]; // Asigna la textura del aura del sol
        sunCoronaColors = universe.sunCoronaColors[model]; // Asigna el tinte de la corona del sol
        quantumTexture = universe.quantumTextures[model];   // Asigna la textura del quantum
        sunBoom = universe.SunBooms[model];         // Asigna el prefab de la explosión
        sunDestroy = universe.SunDestroys[model];   // Asigna el prefab de la destrucción
        this.rotatingSun = rotatingSun;

        // Generación de los pools para los elementos genéricos quantum y swarm
        QuantumPool = new GameObjectPool();
        SwarmPool = new GameObjectPool();
        QuantumPool.Init(universe, this, isPlayerOwner, Common.GameObjectType.QUANTUM, 200);
        SwarmPool.Init(universe, this, isPlayerOwner, Common.GameObjectType.SWARM, 10);

        // The first sun is always created with a shield, and the pools must exist before it so
        // quantums can be drawn from them.
        AddSun(initialShield: true, initialCore: false, position: position, forTutorial: forTutorial);   // Crea un nuevo sol

        // Creamos las Invoke de chequeos
        InvokeRepeating("CheckWaitingSwarmAndBringToSun", 0, 1.0f);
        // Only AI-owned systems run the tactical check once per second; every system gathers its
        // orphan swarms.
        if (IsAIOwner) InvokeRepeating("CheckSolarSystem", 0, 1.0f);
    }

    /// <summary>
    /// Obtiene el Sol que se encuentra más cercano a una determinada posición del mundo
    /// </summary>
    /// <param name="position">Posición en coordenadas del mundo</param>
    /// <returns>Sol más cercano (o null si no tiene soles)</returns>
    public GameObject GetNearestSun(Vector2 position)
    {
        // Suns 1000 units or more away are never returned; with no live sun the result is null.
        float nearestDistance = 1000.0f;
        GameObject nearestSun = null;
        foreach (var sunMenhir in ListOfSuns.Where(go => go != null))
        {
            if (!sunMenhir.GetComponentInChildren<SunCore>().GetIsDestroyed())
            {
                float distance = ((Vector2)sunMenhir.GetComponentInChildren<SunCore>().GetCurrentPosition() - position).magnitude;
                if (distance < nearestDistance)
                {
                    nearestSun = sunMenhir;
                    nearestDistance = distance;
                }
            }
        }
        return nearestSun;
    }

    /// <summary>
    /// Obtiene la posición del sistema solar
    /// </summary>
    /// <returns>Vector en coordenadas decimales de la posición Unity</returns>
    public Vector2 GetPosition()
    {
        return gameObject.transform.position;
    }

    /// <summary>
    /// Establece el valor de Disposed manualmente
    /// </summary>
    /// <param name="value"></param>
    public void SetDisposed(bool value)
    {
        disposed = value;
    }

    /// <summary>
    /// Resetea los selectores de soles
    /// </summary>
    public void ResetSunCoreSelectors()
    {
        foreach (var sun in ListOfSuns.Where(go => go != null))
        {
            sun.GetComponentInChildren<SunCore>().ResetSelector();
        }
    }

    /// <summary>
    /// Resetea los selectores de swarms
    /// </summary>
    public void ResetSwarmSelectors()
    {
        try
        {
            foreach (Swarm swarm in GetComponentsInChildren<Swarm>().Where(go => go != null))
            {
                swarm.GetComponentInChildren<Quantum>()?.ResetSelector(debug: 4);
            }

        } catch (Exception) { }
    }

    /// <summary>
    /// Obtiene un nuevo cuántum del primer sol disponible de la constelación
    /// </summary>
    /// <returns></returns>
    private GameObject GetNewQuantum()
    {
        foreach (var sunMenhir in ListOfSuns.Where(go => go != null))
        {
            if (sunMenhir.GetComponentInChildren<SunCore>() != null)
            {
                if (!sunMenhir.GetComponentInChildren<SunCore>().GetIsDestroyed())
                {
                    // Obtenemos un nuevo cuántum del sol
                    GameObject newQuantum = sunMenhir.GetComponentInChildren<SunCore>().GenerateNewQuantum();
                    if (newQuantum == null) return null;

                    // Lo desplazamos levemente para que no estén encima del sol
                    newQuantum.transform.localPosition = newQuantum.transform.localPosition + (Vector3)UnityEngine.Random.insideUnitCircle * Common.SUN_SHIELD_INNER_RADIUS * 0.5f;

                    // Devolvemos la referencia del cuántum
                    return newQuantum;
                }
            }
        }

        // Null is returned when every sun is destroyed or the pool gives none, so
        // GetListOfNewQuantum can then hold null entries.
        return null;
    }

    /// <summary>
    /// Evento recibido cuando se destruye un sol de la constelación
    /// </summary>
    /// <param name="sun">Referencia al sol destruido</param>
    private void SunDestroyed(GameObject sun)
    {
        // Invoca el evento de Sol destruido
        if (OnSunDestroyed != null) OnSunDestroyed(this, sun);

        // Elimina referencia interna al sol destruido
        ListOfSuns.Remove(sun);

        // Invoca la explosión de destrucción del sol
        sun.GetComponentInChildren<SunDestroyer>().DestroySun();

        // Si no quedan más soles, destruye la constelación
        if (GetNumberOfSuns() == 0) Destroy(gameObject);
    }

    /// <summary>
    /// Evento recibido cuando un sol opeativo ha sida aniquilado
    /// </summary>
    /// <param name="sunCore">Componente SunCore del sol destruido</param>
    /// <param name="position">Vector de la posición del sol destruido</param>
    private void SunBoom(SunCore sunCore, Vector2 position)
    {
        // Invoca el evento de Boom (onda expansiva por cambio de estado del sol)
        if (OnSunBoom != null) OnSunBoom(this, position);
    }

    /// <summary>
    /// Chequeo de swarm huérfanos para llevarlos al sol más cercano
    /// </summary>
    private void CheckWaitingSwarmAndBringToSun()
    {
        foreach (var swarm in universe.GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() == this && go.GetTypeOfSwarm() == Common.TypeOfSwarm.ORPHAN))
        {
            BringSwarmToNearestSun(swarm);
        }
    }

    /// <summary>
    /// Lleva un swarm que está huérfano al sol más cercano de su constelación
    /// </summary>
    /// <param name="swarm">Swarm a llevar</param>
    private void BringSwarmToNearestSun(Swarm swarm)
    {
        GameObject sun = GetNearestSun(swarm.GetPosition());
        
        // Este es un swarm dejado y huérfano. Hay que llevarlo al sol más cercano para que lo tome por uno
        swarm.SwarmTo(sun, Common.TypeOfSwarm.ADDSUN);
    }

    /// <summary>
    /// Chequea los eventos que se pueden producir en el propio sistema
    /// </summary>
    private void CheckSolarSystem()
    {
        try
        {
            // Creamos una lista clonada de la lista de soles, porque dentro del CheckSolarSystem, en la subrutina CheckNewAttack, se genera Invoke que
            // dependiendo de la velocidad del PC, añadirá incluso otro sol a la lista ListOfSuns
            // Al no poder añadir ningún elemento durante una iteración, lo que hacemos es clonar la lista e iterar con la lista clonada, de manera
            // que la ListOfSuns puede crecer sin importar cuántos soles tengamos ahora.
            IList<GameObject> auxListOfSuns = Common.Clone(ListOfSuns);

            foreach (var sun in auxListOfSuns.Where(go => go != null))
            {
                // Se comprueba si el sol está siendo atacado por un swarm más poderoso que su núcleo
                Vector2 vectorEnemySwarm;
                int powerEnemySwarm;
                SunCore sunCore = sun.GetComponentInChildren<SunCore>();
                // Only reacts when the incoming swarm outnumbers this sun's core; a weaker
                // attacker is left to the core.
                if (CheckIfSunIsUnderAttack(sunCore, out vectorEnemySwarm, out powerEnemySwarm) && (powerEnemySwarm > sun.GetComponentInChildren<SunCore>().GetTotalQuantumsInCore()))
                {
                    // Resuelve la batalla si hay algún swarm que esté acercándose
                    foreach (var swarm in universe.GetSwarms(this))
                    {
                        float distanceToEnemy = ((Vector2)sunCore.GetCurrentPosition() - vectorEnemySwarm).magnitude;
                        float distanceToAlly = ((Vector2)sunCore.GetCurrentPosition() - (Vector2)swarm.GetComponent<Swarm>().GetPosition()).magnitude;
                        // Only the first allied swarm at least as close to the sun as the enemy is
                        // redirected, then the search stops.
                        if (distanceToAlly <= distanceToEnemy)
                        {
                            // El swarm enemigo puede ser destruida pues el nuestro está más cerca del sol actual
                            universe.RemoteMessageMoveSwarmToSun(GetID(), swarm.GetID(), sunCore.GetID());
                            break;
                        }
                    }
                } 
                else
                {
                    // Comprobación de tácticas con recursos de sol pequeño
                    if ((sunCore != null) && (sunCore.GetTotalQuantumsInCore() > Common.MINIMUM_QUANTUM_FOR_SUN_INT))
                    {
                        // Comprobación de si hay algún sol que se está debilitando
                        GameObject minSun = GetLowestCoreEnergyUnderMinimum();
                        if (minSun != null)
                        {
                            // Ayuda con los cuántums restantes del sol
                            // Pasar 1/2 de total de cuántums del sol actual de este sol al que tiene menos
                            universe.RemoteMessageMoveFromSunToSun(GetID(), sunCore.GetID(), minSun.GetComponentInChildren<SunCore>().GetID());
                        }
                    }


                    if ((sunCore != null) && (sunCore.GetTotalQuantumsInCore() > Common.MINIMUM_QUANTUM_FOR_SUN_INT))
                    {
                        // No hay ataque, comprobamos si el sol actual está en condiciones de atacar
                        CheckNewAttack(sunCore);
                    }

                    // Comprobación de si hay que generar un nuevo sol
                    if (((sunCore != null) && (sunCore.GetTotalQuantumsInCore() > Common.MINIMUM_QUANTUM_FOR_SUN_INT) &&
                        ((GetTotalQuantumsInCore() / GetNumberOfSuns()) < (universe.GetTotalQuantumsInCore() * 0.5f / universe.GetNumberOfActiveSuns()))) || (GetNumberOfSuns() < 2))
                    {
                        // Estudiar si hace falta mover cuántums al azar
                        CheckNewSun(sunCore);
                    }
                }
            }
        } catch (Exception ex)
        {
            Debug.Log(string.Format("SUNW SolarSystem.CheckSolarSystem {0}", ex.Message));
            // Rethrowing after logging lets the exception escape the repeating Invoke call.
            throw ex;
        }
    }

    /// <summary>
    /// Obtiene el núcleo del sol en la constelación que tiene menos energía de mínimo ataque
    /// </summary>
    /// <returns></returns>
    private GameObject GetLowestCoreEnergyUnderMinimum()
    {
        GameObject minSun = null;
        // Starting at 999 means any sun below the minimum can become the first candidate.
        float lowCoreEnergy = 999;

        try
        {
            foreach (var sunMenhir in ListOfSuns.Where(go => go != null))
            {
                GameObject sun = sunMenhir;
                if (sun.GetComponentInChildren<SunCore>() != null)
                {
                    float currentSunCore = sun.GetComponentInChildren<SunCore>().GetCoreEnergy();
                    if ((currentSunCore < Common.MINIMUM_QUANTUM_FOR_SUN_INT) && (currentSunCore < lowCoreEnergy))
                    {
                        // Determina si el sol actual no está recibiendo ya un swarm propio
                        bool isItUnderAttack = false;
                        // A sun that already has one of our own swarms heading to it is skipped,
                        // so help is not sent twice.
                        IEnumerable<Swarm> listOfSwarms = universe.GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetComponent<Swarm>().GetSolarSystem() == this && go.GetDestinationSun() == sun);
                        if (listOfSwarms.Count() > 0)
                        {
                            isItUnderAttack = true;
                        }

                        if (!isItUnderAttack)
                        {
                            // Cambia referencia a sol con menos energía de ataque
                            lowCoreEnergy = currentSunCore;
                            minSun = sun;
                        }
                    }
                }
            }

            return minSun;
        } catch (Exception ex)
        {
            Debug.Log(string.Format("SUNW SolarSystem.GetLowestCoreEnergyUnderMinimum {0}", ex.Message));
            // Failures are logged and treated as no sun needing help.
            return null;
        }
    }

    /// <summary>
    /// Comprueba si un sol está siendo atacado por otro u otros swarms de ataque
    /// </summary>
    /// <param name="sunCore">Referencia a sol que se quiere comprobar</param>
    /// <param name="enemySwarmPosition">Posición del swarm más cercano</param>
    /// <param name="swarmPower">Poder de ataque del swarm enemigo que se acerca</param>
    /// <returns></returns>
    private bool CheckIfSunIsUnderAttack(SunCore sunCore, out Vector2 enemySwarmPosition, out int swarmPower)
    {
        enemySwarmPosition = Vector2.zero;
        swarmPower = 0;

        if (!IsAIOwner) return false;

        try
        {
            // Comprueba primero si hay algún swarm de ataque que esté acercándose
            foreach (var goSwarm in universe.GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() != this &&
                                                                                        go.GetDestinationSun() != null && go.GetDestinationSun().GetComponentInChildren<SunCore>() == sunCore))
            {
                enemySwarmPosition = goSwarm.GetComponent<Swarm>().GetPosition();
                swarmPower = goSwarm.GetComponent<Swarm>().GetTotalQuantums();
                // Only the first hostile swarm found is reported; others aimed at the same sun are
                // not summed.
                return true;
            }

            // No hay ninguna amenaza de ataque de swarm sobre el sol
            return false;
        } catch (Exception ex)
        {
            Debug.Log(string.Format("SUNW SolarSystem.CheckIfSunIsUnderAttack {0}", ex.Message));
            // An error counts as being under attack, which steers the caller toward defence.
            return true;
        }
    }

    /// <summary>
    /// Comprueba si un sol está siendo atacado por otro u otros swarms de ataque
    /// </summary>
    /// <param name="sunCore">Referencia a sol que se quiere comprobar</param>
    /// <param name="falseUnderLevel">Para engañar a la IA con soles falzamente atacables</param>
    /// <returns></returns>
    private bool CheckIfSunIsUnderAttack(SunCore sunCore, int falseUnderLevel)
    {
        if (!IsAIOwner) return false;

        // Below the given level the check always says not attacked, so targets already under
        // attack stay eligible at low levels.
        if ((int)Common.constellationToStart < falseUnderLevel) return false;

        try
        {
            // Comprueba primero si hay algún swarm de ataque que esté acercándose
            foreach (var goSwarm in universe.GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() != this &&
                                                                                        go.GetDestinationSun() != null && go.GetDestinationSun().GetComponentInChildren<SunCore>() == sunCore))
            {
                return true;
            }

            // No hay ninguna amenaza de ataque de swarm sobre el sol
            return false;
        } catch (Exception ex)
        {
            Debug.Log(string.Format("SUNW SolarSystem.CheckIfSunIsUnderAttack {0}", ex.Message));
            return true;
        }
    }

    /// <summary>
    /// Comprueba si se debe generar un ataque desde un sol
    /// </summary>
    /// <param name="sunCore">Sun que debe atacar a otra constelación</param>
    private bool CheckNewAttack(SunCore sunCore)
    {
        if (!IsAIOwner) return false;
        float weakestSun = 9999;
        float strongestSun = 0;

        // Cambiar de ataque débil a fuerte o viceversa en cada ataque de swarm que lance
        flagLastWeakOrStrong = !flagLastWeakOrStrong;

        // Cálculo del factor aplicado a la constelación del jugador según la constelación actual
        int extraUpperLevel = Mathf.Clamp((int)Common.constellationToStart + 1, 1, 24);
        // Level plus one, reduced by the stored difficulty multiplier, then kept in 1..24; e.g.
        // level 5 with multiplier 2 gives 4.
        int extraCustomDifficultMultiplier = PlayerPrefsManager.GetDifficultMultiplier(Common.constellationToStart);

        // El nivel de UPPER se decrementa en función del nivel acumulado de la dificultad automática en esta constelación
        // de manera que cada vez es más difícil con cada rebobinado de constelación (la IA tarda más tiempo en atacar)
        int customUpperLevel = extraUpperLevel - extraCustomDifficultMultiplier;
        extraUpperLevel = Mathf.Clamp(customUpperLevel, 1, 24);

        try
        {
            // Obtenemos todos los soles de todas las constelaciones que tienen menos cuántums que la más débil
            // Si lo conseguimos, o bien es probable que salgamos airosos o bien nuestro ataque resistirá un poco más 
            GameObject potentialMenhirSunTargeted = null;
            // Shuffling both systems and suns keeps which target wins ties from being predictable.
            foreach (GameObject solarSystemCandidate in Common.Shuffle(universe.SolarSystems).Where(go => go != null && go.GetComponent<SolarSystem>() != this))
            {
                // Está habiendo muchos ataques de constelaciones que se están autodestruyendo. De manera que se ha desdoblado
                // la comprobación de máximo de cuatums por sol directamente para que no ataque las constelaciones que no
                // puedan sostenerlo
                IEnumerable<GameObject> candidateSunMenhirForStress = Common.Shuffle(solarSystemCandidate.GetComponent<SolarSystem>().ListOfSuns).Where(go => go != null && go.GetComponentInChildren<SunCore>().GetTotalQuantumsInCore() >= Common.MAXIMUM_QUANTUMS_PER_SUN);
                GameObject candidateSunMenhir = null;               
                // A sun holding at least MAXIMUM_QUANTUMS_PER_SUN is taken at once and ends the
                // search across all systems.
                if ((candidateSunMenhirForStress != null) && (candidateSunMenhirForStress.Count() > 0)) candidateSunMenhir = candidateSunMenhirForStress.FirstOrDefault();
                if (candidateSunMenhir != null)
                {

                    // En la constelación hay un sol saturado de cuántums (MAXIMUM_QUANTUMS_PER_SUN). Se ataca directamente a ese sol
                    // para que se vaya descargando y haya un equilibrio de ataques
                    potentialMenhirSunTargeted = candidateSunMenhir;
                    break;
                }

                    // Se estudia si hay que atacar los soles débiles de las constelaciones enemigas o los más potentes
                    if (flagLastWeakOrStrong)
                    {
                    // Alterna en cada ataque entre escoger al sol débil (objetivo) o al fuerte

                        // Primero hay que encontrar al más débil de la más débil, buscamos sus soles y evaluamos (que tenga al menos 1 para ir a por él)
                        foreach (GameObject sun in solarSystemCandidate.GetComponent<SolarSystem>().ListOfSuns.Where(go => go != null && go.GetComponentInChildren<SunCore>().IsAttackable && go.GetComponentInChildren<SunCore>().GetTotalQuantumsInCore() <= sunCore.GetTotalQuantumsInCore()))
                        {
                            // Si la constelación es del jugador, aproximamos el total de la constelación del jugador de este multiplicador, pues su suma de globales es mayor
                            // que aobre las de la IA
                            float customPlayerFactor = (solarSystemCandidate.GetComponent<SolarSystem>().IsPlayerOwner) ? extraUpperLevel : 1;

                            // Escogemos el sol más débil disponible
                            SunCore currentSunCore = sun.GetComponentInChildren<SunCore>();
                            // Player suns are scaled down by the level factor, and weakestSun keeps
                            // the scaled count, so every comparison uses scaled values.
                            float scaledQuantums = currentSunCore.GetTotalQuantumsInCore() / customPlayerFactor;
                            if (scaledQuantums < weakestSun && !CheckIfSunIsUnderAttack(currentSunCore, 24))
                            {
                                // Actualizamos la potentialMenhirSunTargeted con el sol candidato
                                potentialMenhirSunTargeted = sun;

                                // Actualizamos el total de cuántums de este sol candidato para futuras iteraciones
                                weakestSun = scaledQuantums;
                            }
                        }
                    } else
                    {
                    // Y al más fuerte en el ataque siguiente

                        // Buscamos el sol más fuerte de la constelación candidata
                        foreach (GameObject sun in solarSystemCandidate.GetComponent<SolarSystem>().ListOfSuns.Where(go => go != null && go.GetComponentInChildren<SunCore>().IsAttackable))
                        {
                            // Si la constelación es del jugador, aproximamos el total de la constelación del jugador de este multiplicador, pues su suma de globales es mayor
                            // que aobre las de la IA
                            float customPlayerFactor = (solarSystemCandidate.GetComponent<SolarSystem>().IsPlayerOwner) ? extraUpperLevel : 1;

                            // Escogemos el sol más fuerte disponible
                            SunCore currentSunCore = sun.GetComponentInChildren<SunCore>();
                            // Player suns count as stronger by the level factor here; strongestSun
                            // keeps the scaled count too.
                            float scaledQuantums = currentSunCore.GetTotalQuantumsInCore() * customPlayerFactor;
                            if (scaledQuantums > strongestSun && !CheckIfSunIsUnderAttack(currentSunCore, 24))
                            {
                                    // Actualizamos la potentialMenhirSunTargeted con el sol candidato
                                    potentialMenhirSunTargeted = sun;

                                    // Actualizamos el total de cuántums de este sol candidato para futuras iteraciones
                                    strongestSun = scaledQuantums;
                            }
                        }
                    }
            }

            // Si el objetivo del ataque no es null, se lanza el swarm atacante
            if (potentialMenhirSunTargeted != null)
            {
                // Sends the target's system ID, our sun's ID and the target sun's ID so the attack
                // can be replayed remotely.
                universe.RemoteMessageAttackFromSunToSun(GetID(), potentialMenhirSunTargeted.GetComponentInChildren<SunCore>().GetSolarSystem().GetID(), sunCore.GetID(), potentialMenhirSunTargeted.GetComponentInChildren<SunCore>().GetID());
                return true;
            }
            return false;
        } catch (Exception ex)
        {
            Debug.Log(string.Format("SUNW SolarSystem.CheckNewAttack {0}", ex.Message));
            throw ex;
        }
    }

    /// <summary>
    /// Comprueba si se debe mover cuántums a un nuevo sol si hay desequilibrio de fuerzas
    /// </summary>
    /// <param name="sunCore">Sun que debe mover cuántums a un nuevo sol de su constelación</param>
    private void CheckNewSun(SunCore sunCore)
    {
        if (!IsAIOwner) return;
        try
        {
            // El sol pude mover una parte o todos (a partir de un mínimo) los cuántums a un nuevo sol de la constelación
            if (sunCore.GetTotalQuantumsInCore() >= Common.MINIMUM_QUANTUM_FOR_SUN_INT)
            {
                Vector2 auxVectorHolder;

                // Obtenemos una nueva coordenada que no esté ocupada en nuestra base de datos mundial
                while (true) {
                    // Retries until Universe reports a free point inside a radius of 5; this loop
                    // does not end if no free point exists.
                    auxVectorHolder = UnityEngine.Random.insideUnitCircle * 5f;
                    if (universe.IsPointOccupied(auxVectorHolder) == null) break ;
                }

                // Pedimos los cuatums de otro sol y la agregación de la nueva posición del sol
                universe.RemoteMessageMoveFromSunToSun(GetID(), sunCore.GetID(), auxVectorHolder);                    
            }
        }
        catch (Exception ex)
        {
            // Errors here are only logged, unlike CheckNewAttack, so the tactical loop carries on.
            Debug.Log(string.Format("SUNW SolarSystem.CheckNewSun {0}", ex.Message));
        }

    }
}
