using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shared enums, tuning constants, state that outlives a scene, and small helpers used by almost
/// every script. Swarm reaches the members unqualified through "using static Common;".
/// </summary>
public static class Common
{
    #region Enums

    /// <summary>
    /// Levels. 0..71 follow the order of Universe.Init's layout switch and TUTORIAL comes after
    /// them; the Christmas gift levels are -1..-4 and the demo levels -101..-108, so code that
    /// compares the integer value (unlocking, progress, demo checks) relies on these numbers.
    /// </summary>
    public enum Constellation
    {
        ARIES = 0,
        TAURUS = 1,
        GEMINI = 2,
        CANCER = 3,
        LEO = 4,
        VIRGO = 5,
        LIBRA = 6,
        SCORPIO = 7,
        CAPRICORN = 8,
        AQUARIUS = 9,
        PISCES = 10,
        SAGITTARIUS = 11,
        ANDROMEDA = 12,
        CIGNUS = 13,
        LUPUS = 14,
        CETUS = 15,
        CANIS = 16,
        ORION = 17,
        CENTAURUS = 18,
        URSA = 19,
        PEGASUS = 20,
        DRACO = 21,
        HERCULES = 22,
        HYDRA = 23,
        COLUMBA = 24,
        PHOENIX = 25,
        CAMEL = 26,
        GRUS = 27,
        HYDRUS = 28,
        COMA = 29,
        LYNX = 30,
        PAVO = 31,
        VOLANS = 32,
        SCULPTOR = 33,
        MONOCEROS = 34,
        VULPECULA = 35,
        LOCIS = 36,
        SPIRALIS = 37,
        OCULUS = 38,
        SUILLO = 39,
        BOTRUS = 40,
        RAMUS = 41,
        AMPHORA = 42,
        ARCUM = 43,
        AQUILA = 44,
        CADUCEO = 45,
        FULGUR = 46,
        TESTUDO = 47,
        GLADIO = 48,
        EQUUM = 49,
        TRIDENTEM = 50,
        ROSTRUM = 51,
        FONS = 52,
        CATAPULTAM = 53,
        SQUID = 54,
        GLADIATOR = 55,
        RINOCEROTIS = 56,
        ARATRUM = 57,
        ARCHIPENDOLO = 58,
        TEMPUS = 59,
        RADIUM = 60,
        PRAESIDIUM = 61,
        TUTUS = 62,
        TANTUM = 63,
        SPECULO = 64,
        PARS = 65,
        CHAOS = 66,
        CENTRUM = 67,
        ORBITING = 68,
        ANNULOS = 69,
        AEQUALIS = 70,
        TERMINUS = 71,
        TUTORIAL = 72,

        // Christmas gift levels
        TREE = -1,
        SNOWMAN = -2,
        SNOWFLAKE = -3,
        BELL = -4,

        // Demo levels
        SIMPLEX = -101,
        AEQUAL = -102,
        ORBITUS = -103,
        WORMHOLE = -104,
        MAGNETAR = -105,
        PENDULI = -106,
        GYRATORIUS = -107,
        ULTIMUS = -108
    }

    public enum TypeOfSwarm
    {
        VOID,
        ADDSUN,
        ATTACK,
        ORPHAN
    }

    public enum TypeOfNewSun
    {
        SUN,
        BLACKHOLE
    }

    public enum GraphicsLevel
    {
        HIGH,
        MEDIUM,
        LOW,
        AUTO
    }

    /// <summary>
    /// Which of the universe's templates CreateGameObject instantiates.
    /// </summary>
    public enum GameObjectType
    {
        SOLARSYSTEM,
        SUN,
        QUANTUM,
        SWARM,
        SUNSPARKLE,
        SPARKLE,
        BLACKHOLE,
        EINSTEINROSEN,
        MAGNETAR,
        STRING
    }

    public enum GACategory
    {
        LEVEL,
        RATE,
        SAVE,
        GPG
    }

    public enum GAAction
    {
        START,
        ENDWIN,
        ENDLOSE,
        RATEYES,
        RATENOTHANKS,
        RATELATER,
        SAVEYES,
        SAVENOTHANKS,
        SAVELATER,
        LOGIN
    }

    #endregion

    #region State kept between scenes

    public static Constellation constellationToStart = Constellation.ARIES;
    public static bool gameToStartSinglePlayer = true;
    /// <summary>
    /// Seconds played in the current level; UITimer resets and advances it.
    /// </summary>
    public static float GameTime;
    /// <summary>
    /// Set when leaving a level so that the intro scene opens the level menu.
    /// </summary>
    public static bool LoadLevelMenu;
    /// <summary>
    /// Set by UI toggles so that MouseDown drops the click that went through them.
    /// </summary>
    public static bool ignoreNextClick;
    public static bool TapToContinueDone;
    public static Quaternion universeRotation = Quaternion.identity;

    #endregion

    #region Tuning constants

    // Quantum counts. These are ints: callers compare them with list counts and pass them as
    // counts; where a ratio is wanted the other operand is a float (coreEnergy, 60.0f, (float)5).
    public const int MINIMUM_QUANTUM_FOR_SUN_INT = 20;
    public const int MINIMUM_QUANTUM_FOR_ATTACKABLE_SUN = 10;
    public const int MAXIMUM_QUANTUMS_PER_SUN = 50;
    public const float MAXIMUM_QUANTUM_PER_SWARM = 50f;
    public const int MAXIMUM_NUMBER_OF_SUN_PER_SOLAR_SYSTEM = 5;
    public const int INITIAL_SHIELD_STRENGTH = 20;
    public const int NUMBER_OF_QUANTUM_GENERATION_PER_MINUTE = 20;
    public const int NUMBER_OF_CORE_GENERATION_PER_MINUTE = 6;
    public const int NUMBER_OF_QUANTUM_DESTROY_PER_MINUTE = 10;
    public const int NUMBER_OF_QUANTUM_FOR_SUN_DESTROY = 5;

    // Times in seconds.
    public const int NUMBER_OF_SECOND_SELF_DESTROY = 30;
    public const int NUMBER_OF_SECOND_BEFORE_BLACK_HOLE_IS_ACTIVE = 3;
    public const int NUMBER_OF_SECOND_BEFORE_BLACK_HOLE_SELF_DESTRUCT = 30;
    public const float SECONDS_FOR_NEW_POSITION_FOR_QUANTUM_IN_ORBIT = 2f;

    // Distances in world units. Floats, so that dividing them never truncates.
    public const float SUN_ATMOSPHERE_RADIUS = 1f;
    public const float SUN_ATMOSPHERE_RADIUS_WORLD_COORDINATES = 1f;
    public const float SUN_SHIELD_INNER_RADIUS = 0.45f;
    public const float SUN_SHIELD_MID_RADIUS = 0.55f;
    public const float SUN_SHIELD_OUTER_RADIUS = 0.65f;
    public const float MINIMUM_MAGNITUDE_FOR_SWARM_SELECT = 0.5f;
    public const float ORTO_SIZE_DEFAULT = 7f;

    public const float QUANTUM_SPEED = 1.5f;
    public static readonly Vector3 QUANTUM_SIZE = new Vector3(0.1f, 0.1f, 0.1f);
    public static readonly Vector3 QUANTUM_INTRO_SIZE = new Vector3(0.1f, 0.1f, 0.1f);

    /// <summary>
    /// Quantum.Update runs its bounds check once every this many frames.
    /// </summary>
    public const int UPDATE_OPTIMIZATION = 100;

    #endregion

    #region Game objects

    public static GameObject CreateGameObject(GameObjectType type, Universe universe)
    {
        return UnityEngine.Object.Instantiate(GetTemplate(type, universe));
    }

    public static GameObject CreateGameObject(GameObjectType type, Universe universe, Vector3 position)
    {
        return (GameObject)UnityEngine.Object.Instantiate(GetTemplate(type, universe), position, Quaternion.identity);
    }

    /// <summary>
    /// The new object is placed at position and then parented under parent's transform.
    /// </summary>
    public static GameObject CreateGameObject(GameObjectType type, Universe universe, Vector3 position, GameObject parent)
    {
        GameObject go = CreateGameObject(type, universe, position);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    private static GameObject GetTemplate(GameObjectType type, Universe universe)
    {
        if (universe == null)
        {
            throw new ArgumentNullException("universe");
        }

        switch (type)
        {
            case GameObjectType.SOLARSYSTEM: return universe.solarSystemTemplate;
            case GameObjectType.SUN: return universe.sunTemplate;
            case GameObjectType.QUANTUM: return universe.quantumTemplate;
            case GameObjectType.SWARM: return universe.swarmTemplate;
            case GameObjectType.SUNSPARKLE: return universe.sunSparkleTemplate;
            case GameObjectType.SPARKLE: return universe.sparkleTemplate;
            case GameObjectType.BLACKHOLE: return universe.blackHoleTemplate;
            case GameObjectType.EINSTEINROSEN: return universe.einsteinRosenTemplate;
            case GameObjectType.MAGNETAR: return universe.magnetarTemplate;
            case GameObjectType.STRING: return universe.stringTemplate;
            default: throw new ArgumentOutOfRangeException("type", type, "No template for this type");
        }
    }

    /// <summary>
    /// Moves the first count entries of from, in order, to the end of to (created when null);
    /// the rest stay in from. Both lists are changed in place, so a caller holding from sees only
    /// what was left.
    /// </summary>
    public static void TransferQuantumsToSwarm(ref List<GameObject> from, ref List<GameObject> to, int count)
    {
        if (to == null)
        {
            to = new List<GameObject>();
        }
        if (from == null)
        {
            return;
        }

        count = Mathf.Clamp(count, 0, from.Count);
        to.AddRange(from.GetRange(0, count));
        from.RemoveRange(0, count);
    }

    /// <summary>
    /// Disposes the T component of every live object in list, then empties the list. A null list
    /// is left alone.
    /// </summary>
    public static void DisposeCollection<T>(List<GameObject> list) where T : IDisposable
    {
        if (list == null)
        {
            return;
        }

        foreach (GameObject go in list)
        {
            if (go != null)
            {
                T component = go.GetComponent<T>();
                if (component != null)
                {
                    component.Dispose();
                }
            }
        }
        list.Clear();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// True only in the demo build (compiled with -p:Demo=true, which defines DEMO).
    /// </summary>
    public static bool IsDemoVersion()
    {
#if DEMO
        return true;
#else
        return false;
#endif
    }

    /// <summary>
    /// Whether the current pointer is over a UI element; false when the scene has no event system.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return false;
        }
        return eventSystem.IsPointerOverGameObject();
    }

    /// <summary>
    /// Percent-encodes text for a URL such as a mailto subject (a space becomes %20).
    /// </summary>
    public static string MyEscapeURL(string text)
    {
        if (text == null)
        {
            return string.Empty;
        }
        return Uri.EscapeDataString(text);
    }

    /// <summary>
    /// Returns a shuffled copy of items (Fisher-Yates, drawn from UnityEngine.Random); items itself
    /// is not changed. A null input gives an empty sequence.
    /// </summary>
    public static IEnumerable<T> Shuffle<T>(IEnumerable<T> items)
    {
        List<T> result = items == null ? new List<T>() : new List<T>(items);
        for (int i = result.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T aux = result[i];
            result[i] = result[j];
            result[j] = aux;
        }
        return result;
    }

    /// <summary>
    /// Shallow copy, so the copy can be iterated while the original grows. A null input gives an
    /// empty list.
    /// </summary>
    public static IList<T> Clone<T>(IEnumerable<T> list)
    {
        return list == null ? new List<T>() : new List<T>(list);
    }

    /// <summary>
    /// The point at the given angle (degrees, counter-clockwise from +x) on a circle of the given
    /// radius round the origin.
    /// </summary>
    public static Vector2 PointOnCircle(float radius, float degrees)
    {
        float radians = degrees * Mathf.Deg2Rad;
        return new Vector2(radius * Mathf.Cos(radians), radius * Mathf.Sin(radians));
    }

    #endregion
}
