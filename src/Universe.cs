/*
 * Runs one match of the sun-and-swarm game as a Unity component. Start prepares the device, the
 * ads and the ambient sound, then Init builds one of three things under this transform: the intro
 * scene, a fixed snapshot board, or the level layout chosen by Common.constellationToStart, made
 * of solar systems, extra suns, magnetars and wormhole objects. Most later code finds game pieces
 * by scanning this object's active children, so anything the Add and Create methods make must stay
 * parented here to be seen. Timed invocations disperse stray quanta, move quanta through wormholes
 * and swallow them in black holes, while Update checks about once a second for a win or a loss.
 * Solar systems report destroyed and activated suns back through events, which this class turns
 * into effects, sounds and black holes; clicks arrive through MouseDown, and the RemoteMessage
 * methods run the same swarm moves from numeric IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance owns the whole board: the list of solar systems, the layout built at start and the
/// periodic checks that sweep over every child object.
/// </summary>
public class Universe : MonoBehaviour, IMouseHandler
{
    /// <summary>
    /// Init may swap this image's sprite according to the level value, and GraphicsLevelChanged
    /// turns the Animator found on it or below it on or off.
    /// </summary>
    public Image UniverseBackground;
    public GameObject solarSystemTemplate;
    public GameObject sunTemplate;
    public GameObject quantumTemplate;
    public GameObject swarmTemplate;
    public GameObject opponentTemplate;
    public GameObject blackHoleTemplate;
    public GameObject sparkleTemplate;
    public GameObject sunSparkleTemplate;
    public GameObject einsteinRosenTemplate;
    public GameObject magnetarTemplate;
    public GameObject stringTemplate;
    public bool patrolEnabled;
    /// <summary>
    /// Each AudioSource below is paired with the clip and the volume field it plays; PlayOneShot
    /// lets several of those clips overlap on one source.
    /// </summary>
    public AudioSource audioSourceBoom;
    public AudioClip audioClipForSunBoom;
    public AudioSource audioSourceBoom2;
    public AudioClip audioClipForSunBoom2;
    /// <summary>
    /// Played by SunDestroyed whenever any system reports a destroyed sun.
    /// </summary>
    public AudioSource audioSourceDestroy;
    public AudioClip audioClipForSunDestroy;
    /// <summary>
    /// One source serves both quantum clips, generation and destruction, so the two sounds share
    /// this source's output settings.
    /// </summary>
    public AudioSource audioSourceQuantum;
    public AudioClip audioClipForQuantumDestroy;
    public AudioClip audioClipForQuantumGeneration;
    /// <summary>
    /// Start plays exactly one of these two ambient sources, chosen by the level value.
    /// </summary>
    public AudioSource audioSourceAmbient1;
    public AudioSource audioSourceAmbient2;
    public Sprite[] sunTextures;
    public Color[] sunCoronaColors;
    public Sprite[] sunAuraTextures;
    public Sprite[] quantumTextures;
    public GameObject[] SunBooms;
    public GameObject[] SunDestroys;
    /// <summary>
    /// Read only by Start, which hands it to Init to build the intro scene instead of a level.
    /// </summary>
    public bool isIntro;
    /// <summary>
    /// Both panels are shown through a UIPanelLose component in CheckForWinner, the win panel
    /// included.
    /// </summary>
    public GameObject PanelLose;
    public GameObject PanelWin;
    /// <summary>
    /// Optional object carrying GoogleAnalyticsScript; when it is left null, level start and end
    /// events are simply not logged.
    /// </summary>
    public GameObject GA;
    /// <summary>
    /// When true, Update returns at once, so no win or loss is ever checked, and Init places a
    /// fixed three-system board with a magnetar before running its normal branches.
    /// </summary>
    public bool isSnapshot;

    /// <summary>
    /// Volume scales passed to PlayOneShot for the matching clips; the default of 1 plays each clip
    /// at the source's own volume.
    /// </summary>
    public float volumeSunBoom = 1f;
    public float volumeSunBoom2 = 1f;
    public float volumeSunDestroy = 1f;
    public float volumeQuantumDestroy = 1f;
    public float volumeQuantumGeneration = 1f;
    /// <summary>
    /// Radius in world units around a sun's transform position inside which IsPointOccupied treats
    /// a point as taken, even when the sun's own ContainsPoint says no.
    /// </summary>
    public float MinimumMagnitudeForNearestSun = 1.5f;

    /// <summary>
    /// Set to the origin at depth -10 whenever a level is built.
    /// </summary>
    private Vector3 patrolCameraDestination;
    private bool patrolActive;
    private Vector2 mouseDownPosition;
    /// <summary>
    /// Seconds of scaled game time since the last win check; Update sets it back to zero each time
    /// a check runs.
    /// </summary>
    private float timeLastCheckForWinner;
    /// <summary>
    /// Becomes true once CheckForWinner has shown a panel and is never cleared, so the end-of-level
    /// work runs only once per match.
    /// </summary>
    private bool timeLastCheckForWinnerDisabled;
    /// <summary>
    /// Every solar system in creation order, appended by AddSolarSystem. An entry can compare equal
    /// to null once its object is destroyed, so every reader in this class filters those out, and
    /// GetSolarSystem(index) relies on the creation order.
    /// </summary>
    private List<GameObject> _solarSystems = new List<GameObject>();
    /// <summary>
    /// The setter swaps in a whole new list; code still holding the old list keeps the old
    /// contents.
    /// </summary>
    public List<GameObject> SolarSystems
    {
        get { return _solarSystems; }
        set { _solarSystems = value; }
    }

    /// <summary>
    /// The level's player-owned system: each layout in Init assigns it from AddSolarSystem with
    /// model 0 and isPlayerOwner true, and a level value with no matching case leaves it unchanged.
    /// </summary>
    public GameObject solarSystem
    {
        get;
        set;
    }
    /// <summary>
    /// CheckBlackHole returns at once while this is 0. Init sets it to 1 for levels, and nothing in
    /// this class changes it when a black hole is created.
    /// </summary>
    public int NumberOfBlackHoles { get; set; }
    /// <summary>
    /// When true, the next win check takes the win branch whatever the board looks like.
    /// </summary>
    public bool debugWinner;
    //================= TUTORIAL ==================
    public bool isTutorial;
    /// <summary>
    /// Optional host of UITutorial; its callbacks fire only while isTutorial is true and this field
    /// is assigned.
    /// </summary>
    public GameObject Tutorial;
    /// <summary>
    /// Handed to InitBlackHole for every black hole created. Layouts only ever set it to true and
    /// Init never clears it, so it keeps its default of false unless the chosen level sets it.
    /// </summary>
    private bool BlackHoleRotates;

    //================== ADMOB ============
    private void ShowBanner1()
    {
        // Schedules the hide before showing. Invoke names its target by string, so renaming
        // HideBanner1 would only show up as a log error at runtime. Together the four banner
        // methods show the banner for 5 seconds, hide it for 85, show it for 5 more and then hide
        // it for good, 95 seconds in all; Invoke runs on scaled time, so the cycle freezes while
        // Time.timeScale is 0.
        Invoke("HideBanner1", 5f);
        AdMobManager.ShowBanner();
    }
    private void HideBanner1()
    {
        AdMobManager.HideBanner();
        // The 85-second gap before the second showing is counted from this hide, not from the
        // first show.
        Invoke("ShowBanner2", 85f);
    }
    private void ShowBanner2()
    {
        Invoke("HideBanner2", 5f);
        AdMobManager.ShowBanner();
    }
    private void HideBanner2()
    {
        // Ends the cycle: nothing is scheduled here, so the banner stays hidden unless AdLoaded
        // fires again and restarts the sequence at ShowBanner1.
        AdMobManager.HideBanner();
    }
    private void Start()
    {
        // sleepTimeout and targetFrameRate are global settings that stay in force after this scene
        // until other code changes them: the screen never dims and rendering is capped at 50
        // frames per second.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 50;
        // Time.timeScale is global and survives scene loads, so forcing 1 here undoes any pause
        // left by an earlier screen. The win check, the Invoke delays and the banner cycle all run
        // on scaled time and would stall without it.
        Time.timeScale = 1f;
        // Init runs before the repeating checks below are registered, so the first dispersal pass
        // already sees the full layout.
        Init(isIntro);
        // The first dispersal pass comes 30 seconds after start, then one pass every second for
        // the rest of the match.
        InvokeRepeating("CheckforDisperde", 30f, 1f);
        // The handler is attached to the process-wide domain, which outlives this scene; OnDestroy
        // removes it again.
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        // The banner is only requested here, not shown; showing waits for the AdLoaded event,
        // handled by AdMobManager_AdLoaded.
        AdMobManager.RequestBanner(false);
        AdMobManager.RequestInterstitial();
        AdMobManager.AdLoaded += AdMobManager_AdLoaded;


        // Level values below 36, negative ones included, get the first ambient track and the rest
        // get the second. Init uses the same boundary of 36 to switch the background to nebula2.
        if ((int)Common.constellationToStart < 36)
            audioSourceAmbient1.Play();
        else
            audioSourceAmbient2.Play();
    }

    /// <summary>
    /// Subscribed in Start: the loaded banner starts its show and hide cycle.
    /// </summary>
    private void AdMobManager_AdLoaded(object sender, EventArgs e)
    {
        ShowBanner1();
    }

    /// <summary>
    /// The handler only logs, with a SUNW prefix. UnhandledExceptionEventArgs has no way to mark
    /// the exception as handled, so logging is all it can do.
    /// </summary>
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Debug.Log("SUNW Unhandled exception " + (e.ExceptionObject as Exception).Message);
    }

    /// <summary>
    /// Drops the handlers that Start added to the process-wide and ad events.
    /// </summary>
    void OnDestroy()
    {
        // AppDomain.CurrentDomain and AdMobManager.AdLoaded are both reached through static
        // members, so without these removals they would keep calling into this component after it
        // is destroyed.
        AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
        AdMobManager.AdLoaded -= AdMobManager_AdLoaded;
    }

    void Update()
    {
        // In snapshot mode the end-of-level logic never runs.
        if (isSnapshot)
            return;

        // The check fires once the sum passes 1 second: at 50 frames per second, with a deltaTime
        // of 0.02, that happens on roughly the 51st frame, when the sum first goes above 1.
        timeLastCheckForWinner += Time.deltaTime;
        if (!timeLastCheckForWinnerDisabled && timeLastCheckForWinner > 1f)
        {
            timeLastCheckForWinner = 0f;
            // A true result sets the disabled flag, so the panel and the saved progress happen
            // only once, even though Update keeps running every frame.
            if (CheckForWinner())
                timeLastCheckForWinnerDisabled = true;
        }
    }

    //========================= INIT ===================================
    public void Init(bool isIntro)
    {
        // Snapshot board: three AI systems with models 1 to 3, one extra sun for system 1 and a
        // magnetar at the origin with a pulse duration of 60. No player system is made here, and
        // execution carries on into the branches below.
        if (this.isSnapshot) {
            GameObject ss1 = null;
            GameObject ss2 = null;
            GameObject ss3 = null;

            ss1 = AddSolarSystem(1, new Vector2(-2, 0), false, true, false, false);
            ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 1.5f), false);
            ss2 = AddSolarSystem(2, new Vector2(-3, +3), false, true, false, false);
            ss3 = AddSolarSystem(3, new Vector2(5, -1.8f), false, true, false, false);
            AddMagnetar(new Vector2(0, 0), 60);
        }
        // The intro builds one player system at the origin with skipInit true, so that system is
        // neither initialised nor wired to SunDestroyed or SunBoomEffect. The repeating checks and
        // sparkles in the other branch are never started.
        if (isIntro)
        {
            solarSystem = AddSolarSystem(0, new Vector2(0, 0), true, false, true);

        }
        else
        {
            // Levels start with the black-hole scan enabled; at 0, CheckBlackHole would return at
            // once and quanta would pass through black holes untouched.
            NumberOfBlackHoles = 1;
            patrolCameraDestination = Vector3.zero;
            patrolCameraDestination.z = -10;

            GameObject ss1 = null;
            GameObject ss2 = null;
            GameObject ss3 = null;

            // This must run before the analytics call and the switch, so that both see TUTORIAL
            // rather than the level chosen earlier.
            if (isTutorial)
                Common.constellationToStart = Common.Constellation.TUTORIAL;

            // ANALYTICS
            if (GA != null)
                GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.LEVEL.ToString(),
    Common.GAAction.START.ToString(), Common.constellationToStart.ToString(), 0);
            // Only single-player starts get a background change and a layout here. Otherwise Init
            // places no solar systems and only starts the checks and sparkles further down.
            if (Common.gameToStartSinglePlayer)
            {
                // The demo block runs last, so in the demo it overrides the two checks before it.
                // Example: a demo build at value 40 first loads nebula2, then the demo block
                // replaces it with nebula because 40 is not below -104; a full build at -3 gets
                // nebula3. If no branch matches, the sprite set in the scene stays.
                if ((int)Common.constellationToStart >= 36)
                {
                    UniverseBackground.sprite = Resources.Load<Sprite>("Backgrounds/nebula2");
                    // Every background choice also sets alpha to 0.5, so the chosen image is drawn
                    // half transparent.
                    UniverseBackground.color = new Color(1, 1, 1, 0.5f);
                }
				// Negative level values get nebula3, but only outside the demo, where the block
				// below decides instead.
				if (Common.constellationToStart < 0 && !Common.IsDemoVersion()) {
                    UniverseBackground.sprite = Resources.Load<Sprite>("Backgrounds/nebula3");
                    UniverseBackground.color = new Color(1, 1, 1, 0.5f);
				}
                // In the demo every level gets one of two sprites: nebula2 below -104, nebula for
                // everything else.
                if (Common.IsDemoVersion())
                {
                    if ((int)Common.constellationToStart < -104)
                    {
                        UniverseBackground.sprite = Resources.Load<Sprite>("Backgrounds/nebula2");
                        UniverseBackground.color = new Color(1, 1, 1, 0.5f);
                    }
                    else
                    {
                        UniverseBackground.sprite = Resources.Load<Sprite>("Backgrounds/nebula");
                        UniverseBackground.color = new Color(1, 1, 1, 0.5f);
                    }
                }




                // Each case builds one layout in a fixed pattern. Model 0 at the given home
                // position is the player's system (isPlayerOwner true), models 1 to 3 are AI
                // systems, each AddSun call adds one more sun to that system at a world position,
                // and optional magnetar and wormhole calls follow. Layout suns pass true as
                // AddSun's second argument, while suns grown during play pass false. A value with
                // no case leaves the board empty. Added-sun counts below are listed as player,
                // then systems 1, 2 and 3.
                switch (Common.constellationToStart)
                {
                    // Only three systems, so ss3 stays null. Added suns: 2, 3, 3. Black holes
                    // created later rotate.
                    case Common.Constellation.TREE:

                        solarSystem = AddSolarSystem(0, new Vector2(+1.75f, 3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 5), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 3), false);
                        ss1 = AddSolarSystem(1, new Vector2(+4, -2.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -2.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+3, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(+1, -5), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -2.75f), false);
                        BlackHoleRotates = true;
                        break;

                    // Three systems. Added suns: 3, 4, 4, eleven in all; black holes rotate.
                    case Common.Constellation.SNOWMAN:

                        solarSystem = AddSolarSystem(0, new Vector2(0, 5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+1, 3.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+0, 3), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 3.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, -0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, +0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+2.5f, +0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+1.75f, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(0, -5.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -1.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -1.75f), false);
                        BlackHoleRotates = true;
                        break;

                    // Added suns: 3, 3, 3, 3. The player's home position and its three added suns
                    // sit on the axes at distance 5.25 from the origin, ringing the magnetar
                    // placed there with a pulse duration of 60.
                    case Common.Constellation.SNOWFLAKE:

                        solarSystem = AddSolarSystem(0, new Vector2(-5.25f, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -5.25f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.25f, 0), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 5.25f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-4, +4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+4, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+4, +4), false);
                        ss2 = AddSolarSystem(2, new Vector2(-3, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2.25f, 2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, -2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -2.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.25f, 2), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    // Added suns: 2, 3, 3, 3, plus a magnetar at the origin; black holes rotate.
                    case Common.Constellation.BELL:

                        solarSystem = AddSolarSystem(0, new Vector2(0, 5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, 4), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+1.75f, 4), false);
                        ss1 = AddSolarSystem(1, new Vector2(4, -1.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 0.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(2, -3.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -3.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(0.25f, -4.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.25f, -4.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.255f, -3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.25f, -3.5f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    // A single player system with no AI opponent. CheckForWinner returns false
                    // while isTutorial is set, so this board never ends through that check.
                    case Common.Constellation.TUTORIAL:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -2), true, false, false, false);
                        break;

                    // Four systems with no added suns, so each side starts with only what
                    // AddSolarSystem itself creates.
                    case Common.Constellation.ARIES:

                        solarSystem = AddSolarSystem(0, new Vector2(-3, -4), true, false, false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, 2), false, true, false);
                        ss2 = AddSolarSystem(2, new Vector2(1, 4), false, true, false);
                        ss3 = AddSolarSystem(3, new Vector2(3, 3), false, true, false);
                        break;

                    // Four systems, each with exactly one added sun.
                    case Common.Constellation.TAURUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-1, -2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-9, -2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(4, -3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8, -4), false);
                        break;

                    // Added suns: 2, 2, 2, 2, placed as mirror pairs across the vertical axis: the
                    // player at (-4, 4) faces system 2 at (4, 4), and system 1 at (-5, -1) faces
                    // system 3 at (5, -1).
                    case Common.Constellation.GEMINI:

                        solarSystem = AddSolarSystem(0, new Vector2(-4, 4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5, -1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -4), false);
                        ss2 = AddSolarSystem(2, new Vector2(+4, 4), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1), false);
                        ss3 = AddSolarSystem(3, new Vector2(+5, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, -4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -4), false);
                        break;

                    // Only the player gets an added sun; the three AI systems start bare.
                    case Common.Constellation.CANCER:

                        solarSystem = AddSolarSystem(0, new Vector2(0, 1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-2, 4), false, true, false);
                        ss2 = AddSolarSystem(2, new Vector2(-2, -4), false, true, false);
                        ss3 = AddSolarSystem(3, new Vector2(4, -4), false, true, false);
                        break;

                    // Three systems with two added suns each and no model 3.
                    case Common.Constellation.LEO:

                        solarSystem = AddSolarSystem(0, new Vector2(-6, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -2), false);
                        ss1 = AddSolarSystem(1, new Vector2(4, -3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(3, 3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 3), false);
                        break;

                    // The player has one added sun against two for each of the three AI systems.
                    case Common.Constellation.VIRGO:

                        solarSystem = AddSolarSystem(0, new Vector2(3, 2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 4), false);
                        ss1 = AddSolarSystem(1, new Vector2(-6, -2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -3), false);
                        ss2 = AddSolarSystem(2, new Vector2(1, -2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, -1), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6, 1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 0), false);
                        break;

                    // Three systems with one added sun each.
                    case Common.Constellation.LIBRA:

                        solarSystem = AddSolarSystem(0, new Vector2(2, -3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 2), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1, -3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -5), false);
                        break;

                    // Four systems with two added suns each.
                    case Common.Constellation.SCORPIO:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -4), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -3), false);
                        ss1 = AddSolarSystem(1, new Vector2(-4, -1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, +0), false);
                        ss2 = AddSolarSystem(2, new Vector2(1, -1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, +2), false);
                        ss3 = AddSolarSystem(3, new Vector2(+7, +2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 4), false);
                        break;

                    // Added suns: 1, 1, 2, 2.
                    case Common.Constellation.CAPRICORN:

                        solarSystem = AddSolarSystem(0, new Vector2(-7, +2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 2), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3, 2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5, -2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -3), false);
                        ss3 = AddSolarSystem(3, new Vector2(+4.5f, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, 1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+7, 4), false);
                        break;

                    // Four systems with two added suns each; system 3 starts near the top centre
                    // at (0.5, 3) and reaches out to (7, 1).
                    case Common.Constellation.AQUARIUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-7, 1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5, -3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 1f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-3.5f, 2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 2), false);
                        ss3 = AddSolarSystem(3, new Vector2(+0.5f, 3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 1), false);
                        break;

                    case Common.Constellation.PISCES:

                        // Added suns: 1, 3, 3, 3, so the player starts with the smallest system.
                        solarSystem = AddSolarSystem(0, new Vector2(-8, -5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -4.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(7.5f, -2.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2.5f, -3.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.5f, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -1), false);
                        ss3 = AddSolarSystem(3, new Vector2(-5.5f, 0.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 2.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 5), false);
                        break;

                    // Four systems with three added suns each.
                    case Common.Constellation.SAGITTARIUS:

                        solarSystem = AddSolarSystem(0, new Vector2(1, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, 0.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-2.5f, -5), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -4.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-0.5f, 2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, +2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 3.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, +5), false);
                        ss3 = AddSolarSystem(3, new Vector2(+4, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -4), false);
                        break;

                    // Added suns: 2, 3, 3, 3.
                    case Common.Constellation.ANDROMEDA:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 2), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, 4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(4, 1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 4), false);
                        ss3 = AddSolarSystem(3, new Vector2(3, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -5), false);
                        break;

                    // Added suns: 2, 3, 2, 2; system 1's suns are spread across the board, from
                    // (-5, -3) to (3, 5).
                    case Common.Constellation.CIGNUS:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -3.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(3, -5), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 5), false);
                        ss2 = AddSolarSystem(2, new Vector2(-3, -2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 0), false);
                        ss3 = AddSolarSystem(3, new Vector2(2, 4), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1), false);
                        break;

                    // Added suns: 1, 3, 3, 2.
                    case Common.Constellation.LUPUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-3.5f, 3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 3.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, +2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 5), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 3.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(1, 1.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -2), false);
                        ss3 = AddSolarSystem(3, new Vector2(-0.5f, -0.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -2.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, -5), false);
                        break;

                    // Added suns: 2, 3, 2, 3; one of the player's suns sits far down at (-1.5,
                    // -9).
                    case Common.Constellation.CETUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-1, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -3), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, -9), false);
                        ss1 = AddSolarSystem(1, new Vector2(+1.5f, 0f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2.5f, 1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(-3, 4.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, 5.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 4.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 3), false);
                        break;

                    // Added suns: 1, 3, 3, 2.
                    case Common.Constellation.CANIS:

                        solarSystem = AddSolarSystem(0, new Vector2(0.5f, -1.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, -3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -5), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, -4.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(1.5f, 2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-0.5f, 2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 5), false);
                        break;

                    // Added suns: 2, 3, 2, 3.
                    case Common.Constellation.ORION:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -0.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, -5.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -4.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(1.5f, +0.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 2), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2.5f, 1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, 5), false);
                        break;

                    // Added suns: 1, 3, 2, 3.
                    case Common.Constellation.CENTAURUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-2, 1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 3), false);
                        ss1 = AddSolarSystem(1, new Vector2(-7, 1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 5), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 5.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-0.5f, -1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -5), false);
                        ss3 = AddSolarSystem(3, new Vector2(3, 1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 0), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, -2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -5), false);
                        break;

                    // Added suns: 2, 3, 3, 2.
                    case Common.Constellation.URSA:

                        solarSystem = AddSolarSystem(0, new Vector2(6, 1.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 0), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, -1.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(4.5f, 2.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, 4), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5.5f, -1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -4.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, -5), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6, 1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.5f, 5), false);
                        break;

                    // Added suns: 1, 3, 3, 3.
                    case Common.Constellation.PEGASUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-5.5f, 3.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -2), false);
                        ss1 = AddSolarSystem(1, new Vector2(-0.5f, -2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 5), false);
                        ss2 = AddSolarSystem(2, new Vector2(0, 2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 2.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(1, -2.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, -4.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, -3), false);
                        break;

                    // Added suns: 2, 3, 3, 3.
                    case Common.Constellation.DRACO:

                        solarSystem = AddSolarSystem(0, new Vector2(-4.5f, 1.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9, -3.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, 4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(3.5f, -3.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, -3.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(7, 2.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 4.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(9, 4), false);
                        break;

                    // Four systems with three added suns each.
                    case Common.Constellation.HERCULES:

                        solarSystem = AddSolarSystem(0, new Vector2(1.5f, 2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -0.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 4.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 4.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 5), false);
                        ss2 = AddSolarSystem(2, new Vector2(2.5f, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, -3.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(1.5f, -2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -5), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3), false);
                        break;

                    // Added suns: 2, 3, 3, 4; system 3's four added suns cluster around (8, 3) on
                    // the right edge.
                    case Common.Constellation.HYDRA:

                        solarSystem = AddSolarSystem(0, new Vector2(-6, -1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9, -3), false);
                        ss1 = AddSolarSystem(1, new Vector2(2, 0), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(3.5f, 1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(6.5f, 4), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8, 4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8.5f, 2.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(9, 3.5f), false);
                        break;

                    // Three systems with two added suns each; black holes rotate.
                    case Common.Constellation.COLUMBA:

                        solarSystem = AddSolarSystem(0, new Vector2(0.5f, 2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 4), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, 3), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1.5f, -5), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, +1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 4), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, 5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, +3), false);
                        BlackHoleRotates = true;
                        break;

                    // Three systems. Added suns: 2, 3, 2; black holes rotate.
                    case Common.Constellation.PHOENIX:

                        solarSystem = AddSolarSystem(0, new Vector2(3, -3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, +1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, +3), false);
                        ss1 = AddSolarSystem(1, new Vector2(1, 4.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -5), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(-6, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 2), false);
                        BlackHoleRotates = true;
                        break;

                    // Three systems. Added suns: 2, 3, 3; black holes rotate.
                    case Common.Constellation.CAMEL:

                        solarSystem = AddSolarSystem(0, new Vector2(+2.5f, 0.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, -1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -2), false);
                        ss1 = AddSolarSystem(1, new Vector2(1.5f, 3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, -5), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 5), false);
                        BlackHoleRotates = true;
                        break;

                    // Added suns: 2, 3, 2, 2; black holes rotate.
                    case Common.Constellation.GRUS:

                        solarSystem = AddSolarSystem(0, new Vector2(-6, -4.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -4), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3, 2.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, 1.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(+2.5f, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -2), false);
                        ss3 = AddSolarSystem(3, new Vector2(7, 4.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, 4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 3.5f), false);
                        BlackHoleRotates = true;
                        break;

                    // Four systems with two added suns each; black holes rotate.
                    case Common.Constellation.HYDRUS:

                        solarSystem = AddSolarSystem(0, new Vector2(0, -4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+4.5f, 0.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-4, -4.3f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -4.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -1.8f), false);
                        ss2 = AddSolarSystem(2, new Vector2(4, +2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 5), false);
                        ss3 = AddSolarSystem(3, new Vector2(3, -3.8f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -3.5f), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.COMA:

                        // Three systems. Added suns: 1, 1, 3; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(-4, 4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 4), false);
                        ss1 = AddSolarSystem(1, new Vector2(1, +3.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 3), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5, +2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.8f, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, -2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -4), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.LYNX:

                        // Three systems. Added suns: 2, 3, 3; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(-5, -1.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -3), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.56f, -4.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, -0.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -1.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(6, +3.3f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, 3.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, +2), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.PAVO:

                        // Added suns: 1, 2, 2, 2; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(0, -5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(3.5f, 3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5.5f, 5), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.5f, -2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, -1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(+8, 0), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 3), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.VOLANS:

                        // Four systems with two added suns each; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(3.5f, -5.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.3f, -2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3.5f, +4.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9, 3), false);
                        ss2 = AddSolarSystem(2, new Vector2(0, 4), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, 2), false);
                        ss3 = AddSolarSystem(3, new Vector2(8, -2.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8, 0), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.SCULPTOR:

                        // Three systems. Added suns: 2, 3, 2; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(+3.5f, 2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, +0.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(0.5f, 3.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9.5f, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 4), false);
                        ss2 = AddSolarSystem(2, new Vector2(7, -5), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(9, -0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 4.5f), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.MONOCEROS:

                        // Three systems. Added suns: 2, 3, 3; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(1.5f, +0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 0), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+0, 1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-2, -1.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 0.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(7, -1.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, -2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 2.5f), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.VULPECULA:

                        // Four systems with two added suns each; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(0, -0.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(-8, 1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, 0.3f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -0.4f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-3, 3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 1.3f), false);
                        ss3 = AddSolarSystem(3, new Vector2(5, -1.8f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8, -5), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, -2), false);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.LOCIS:

                        // Added suns: 2, 3, 2, 3, plus one wormhole made through the range
                        // overload with horizontal range 4 and vertical range 3. This case does
                        // not set BlackHoleRotates.
                        solarSystem = AddSolarSystem(0, new Vector2(-7, 4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, 3), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, 1), false);
                        ss1 = AddSolarSystem(1, new Vector2(3f, 4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7, 3), false);
                        ss2 = AddSolarSystem(2, new Vector2(-7, -2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -3), false);
                        ss3 = AddSolarSystem(3, new Vector2(+1, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -3), false);
                        AddEinsteinRosen(4, 3);
                        break;

                    case Common.Constellation.SPIRALIS:

                        // Four systems just off the origin on the diagonals, each with three added
                        // suns stepping outward along one arm: the player's go from (1, 1) out to
                        // (5.5, 4), and the other three repeat the arm turned into the remaining
                        // quadrants. One range wormhole (4, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(1, 1), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 2.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 3.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, 4), false);
                        ss1 = AddSolarSystem(1, new Vector2(1, -1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -5.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1, -1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -3.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, -4), false);
                        ss3 = AddSolarSystem(3, new Vector2(-1, +1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, 2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 3.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 5.5f), false);
                        AddEinsteinRosen(4, 3);
                        break;

                    case Common.Constellation.OCULUS:

                        // Added suns: 2, 3, 2, 2, plus a range wormhole with ranges 7 and 4.
                        solarSystem = AddSolarSystem(0, new Vector2(0, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -2.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -1.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-6, 0), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -3), false);
                        ss2 = AddSolarSystem(2, new Vector2(+5, +1.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, +2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 0), false);
                        ss3 = AddSolarSystem(3, new Vector2(0, 3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, +2.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, +1.5f), false);
                        AddEinsteinRosen(7, 4);
                        break;

                    case Common.Constellation.SUILLO:

                        // Added suns: 2, 3, 3, 3, each system's suns scattered across the board,
                        // plus a range wormhole with ranges 8 and 5.
                        solarSystem = AddSolarSystem(0, new Vector2(-4, 3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 1), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -3), false);
                        ss1 = AddSolarSystem(1, new Vector2(+1, -2), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -3), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2, -1), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, +3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, 4), false);
                        ss3 = AddSolarSystem(3, new Vector2(-5, -4), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, 1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -4), false);
                        AddEinsteinRosen(8, 5);
                        break;

                    case Common.Constellation.BOTRUS:

                        // Added suns: 2, 3, 3, 3, plus a range wormhole with ranges 4 and 4.
                        solarSystem = AddSolarSystem(0, new Vector2(0, -3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 0), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 1.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(2, +0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 1.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2, 0), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 3), false);
                        AddEinsteinRosen(4, 4);
                        break;

                    case Common.Constellation.RAMUS:

                        // Added suns: 2, 2, 3, 3, plus a range wormhole with ranges 2 and 5.
                        solarSystem = AddSolarSystem(0, new Vector2(0, -2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -3.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -5), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, -0.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, 0.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(2.5f, 2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.5f, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(-1, 3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 4.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 4.5f), false);
                        AddEinsteinRosen(2, 5);
                        break;

                    case Common.Constellation.AMPHORA:

                        // Added suns: 2, 2, 2, 2. Systems 2 and 3 mirror each other across the
                        // vertical axis at (2, -0.5) and (-2, -0.5). One range wormhole (4, 5).
                        solarSystem = AddSolarSystem(0, new Vector2(0, -5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -3), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, -3), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 3.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, 3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 3.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(2, -0.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 1), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2, -0.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 2.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 1), false);
                        AddEinsteinRosen(4, 5);
                        break;

                    case Common.Constellation.ARCUM:

                        // Added suns: 2, 3, 3, 1, plus a range wormhole (4, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(-0.5f, 0.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, -0.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5, -4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -1.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(4, 4.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, -0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(0.5f, 1.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 2.5f), false);
                        AddEinsteinRosen(4, 3);
                        break;

                    case Common.Constellation.AQUILA:

                        // Four systems with three added suns each, stretched along a horizontal
                        // band from x -9 to 9, plus a range wormhole (4, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(0, +2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 1.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, +2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.25f, 1.25f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1.5f, 0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 1.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9, 1.25f), false);
                        ss2 = AddSolarSystem(2, new Vector2(9, 1.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 1.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 1.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 0.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(3, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1.75f), false);
                        AddEinsteinRosen(4, 3);
                        break;

                    case Common.Constellation.CADUCEO:

                        // Four systems with three added suns each.
                        solarSystem = AddSolarSystem(0, new Vector2(0f, 4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -2f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -4f), false);
                        ss1 = AddSolarSystem(1, new Vector2(8, 3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 3), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 1.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -2.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(1, -2.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 0), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 1.25f), false);
                        // Two calls with the same ranges create two separate wormhole objects,
                        // both parented here and both swept by CheckEinsteinRosen.
                        AddEinsteinRosen(4, 5);
                        AddEinsteinRosen(4, 5);
                        break;

                    case Common.Constellation.FULGUR:

                        // Four systems with three added suns each, packed within about four units
                        // of the origin.
                        solarSystem = AddSolarSystem(0, new Vector2(0f, 0f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-.75f, -1f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-.5f, -2.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4), false);
                        ss1 = AddSolarSystem(1, new Vector2(.25f, 1f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(.75f, 2f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-.25f, 4), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.00f, 2.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.25f, 1.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 2), false);
                        ss3 = AddSolarSystem(3, new Vector2(2, 0.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -1.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -1), false);

                        // As in CADUCEO, the two identical calls make two independent wormholes,
                        // here with ranges 3 and 5.
                        AddEinsteinRosen(3, 5);
                        AddEinsteinRosen(3, 5);
                        break;

                    case Common.Constellation.TESTUDO:

                        // Four systems with three added suns each, plus two range wormholes with
                        // ranges 8 and 5.
                        solarSystem = AddSolarSystem(0, new Vector2(8.5f, 2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, 2), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3f, 4f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0f, 4.75f), false);

                        ss1 = AddSolarSystem(1, new Vector2(-3, +4.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 3f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, 1f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.75f, -0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-7.5f, -3f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -3.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, -2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0f, -2.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(3.75f, -2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, 0f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.75f, 0.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, -2.75f), false);

                        AddEinsteinRosen(8f, 5f);
                        AddEinsteinRosen(8f, 5f);
                        break;

                    case Common.Constellation.GLADIO:

                        // Added suns: 2, 3, 3, 3, plus a magnetar at the origin; this case leaves
                        // BlackHoleRotates as it is.
                        solarSystem = AddSolarSystem(0, new Vector2(5.5f, 0f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, 3.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.25f, 2.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(2, -0.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.75f, 1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 0.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, -1), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2f, -2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.25f, 1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-4.75f, -0.25f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, -1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -2.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8, -1.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        break;

                    case Common.Constellation.EQUUM:
                        // Added suns: 2, 3, 3, 3, plus a magnetar at the origin; black holes
                        // rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(4.75f, 3.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, 1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, 4.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(2.5f, -1f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -2.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.75f, -4.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2f, -1f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -4.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-4f, -2f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4f, 1.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5f, 0), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, -2), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.TRIDENTEM:
                        // Added suns: 1, 3, 2, 2, plus a magnetar; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(-3.75f, -2.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -3.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0.75f, 0.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.75f, 0.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.25f, 0.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(5.25f, 0.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.25f, 2), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.25f, 4), false);
                        ss3 = AddSolarSystem(3, new Vector2(7, 2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.25f, 4.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.75f, 3.5f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.ROSTRUM:
                        // Only two systems: the player with one added sun and system 1 with four,
                        // around a magnetar at the origin.
                        solarSystem = AddSolarSystem(0, new Vector2(4.25f, 5), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -4.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-0.75f, -3.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.25f, -2.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.25f, 2), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, 0.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, 0), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.FONS:
                        // Added suns: 2, 3, 3, 3. Systems 1 to 3 place their suns in pairs
                        // mirrored across the vertical axis, such as (-1.75, 3) and (1.75, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(-4.75f, -4.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, -4.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 5), false);
                        ss1 = AddSolarSystem(1, new Vector2(-0.5f, 3.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, 3.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, 3f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.75f, 3f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.5f, -1.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -1.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -3.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, -3.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-1, 1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.75f, -0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.75f, -0.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.CATAPULTAM:
                        // Added suns: 2, 3, 3, 3; several systems place suns on the far side of
                        // the board from their home position, such as the player's home at (-9,
                        // 2.75) with suns at x 1.5.
                        solarSystem = AddSolarSystem(0, new Vector2(-9, 2.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -1.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 4.25f), false);
                        ss1 = AddSolarSystem(1, new Vector2(5.25f, -2f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, -1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8.25f, 1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 1.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.75f, -2), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.25f, -4.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(8.25f, -1.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, -3), false);
                        ss3 = AddSolarSystem(3, new Vector2(8.75f, -2.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, -0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.5f, -4.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, -3.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.SQUID:
                        // Added suns: 2, 3, 3, 3, plus a magnetar; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(5, -0.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 3.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, 2.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.5f, -0.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(+4, 0.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 2.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5.75f, -4), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.25f, -0.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 0.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-0.25f, -5.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.25f, -0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, -4.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.GLADIATOR:
                        // Added suns: 2, 3, 3, 3, plus a magnetar; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(1, 0.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, -2.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.75f, -5), false);
                        ss1 = AddSolarSystem(1, new Vector2(-4, 0.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, -1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, -5), false);
                        ss2 = AddSolarSystem(2, new Vector2(2.25f, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.25f, 2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 3), false);
                        ss3 = AddSolarSystem(3, new Vector2(1.5f, 3.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.25f, 4.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.25f, 3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.5f, 5.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.RINOCEROTIS:
                        // Added suns: 2, 3, 3, 1. Combines a magnetar at the origin with a range
                        // wormhole (3, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(1.5f, 3.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.5f, 2.25f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, 4.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(4.25f, 0.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, -0.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.75f, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.75f, 4.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-7.25f, -0.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.25f, 0.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -0.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(1.25f, -1.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.5f, 1.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(3, 3);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.ARATRUM:
                        // Added suns: 2, 3, 3, 2, plus a magnetar and a range wormhole with ranges
                        // 5 and 2.
                        solarSystem = AddSolarSystem(0, new Vector2(1.75f, -3), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, -3.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, -4.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(8.75f, -1.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.25f, -1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -0.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.5f, -1.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, 4.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 3.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.25f, -2.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-9, 3.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.25f, 3.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 0), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(5, 2);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.ARCHIPENDOLO:
                        // Added suns: 2, 3, 2, 3, plus a magnetar and a range wormhole (4, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(-8.75f, -4.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(9, -4.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 4.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(3, -0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.25f, -1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -0.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.25f, 1f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 0.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 2.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6, -1.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.25f, 1.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -1.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 2.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(4f, 3f);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.TEMPUS:
                        // Added suns: 2, 3, 3, 3, plus a magnetar and a range wormhole (3, 3).
                        solarSystem = AddSolarSystem(0, new Vector2(0, 5.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 3.25f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 3.25f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-4.25f, -4.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.25f, -4.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, -5.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.75f, -5.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-3.5f, -4), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 2.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, 2.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(1.75f, -4), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, -4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2f, 2.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 2.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(3f, 3f);
                        BlackHoleRotates = true;
                        break;

                    case Common.Constellation.RADIUM:
                        // Added suns: 2, 3, 3, 3. This case uses the positioned wormhole overload:
                        // entry (-3.5, 0), exit (1.5, 0), speed 3, duration 60. It does not set
                        // BlackHoleRotates.
                        solarSystem = AddSolarSystem(0, new Vector2(-4.25f, 2.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, 4.25f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(4.25f, 2.25f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.25f, 4.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 4.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 2.25f), false);
                        ss2 = AddSolarSystem(2, new Vector2(2.25f, -4.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.25f, -2.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, -1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-1.5f, -1.5f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, -2.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, -4.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -4.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(-3.5f, 0), new Vector2(1.5f, 0), 3, 60f);
                        break;

                    case Common.Constellation.PRAESIDIUM:
                        // Four systems with three added suns each. The wormhole's entry at (0, 9)
                        // lies above every sun of the layout and its exit is at (0, -2).
                        solarSystem = AddSolarSystem(0, new Vector2(2, 2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.5f, 3.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 1.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6f, 3f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5, 4), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 1), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.25f, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2f, -2.5f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -2.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.75f, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.75f, -0.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(3, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6, -2), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.75f, -3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.75f, -5), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(0, 9f), new Vector2(0, -2), 6f, 60f);
                        break;

                    case Common.Constellation.TUTUS:
                        // Added suns: 2, 2, 2, 4. Two positioned wormholes mirror each other: (0,
                        // 9) to (0, -3.5) and (0, -9) to (0, 3.5), each with speed 3 and duration
                        // 30.
                        solarSystem = AddSolarSystem(0, new Vector2(0, 1.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.75f, -0.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3, 5), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 2.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(6, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 5), false);
                        ss3 = AddSolarSystem(3, new Vector2(0, -6), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -4.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -4.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -3.25f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(0, 9f), new Vector2(0, -3.5f), 3f, 30f);
                        AddEinsteinRosen(new Vector2(0, -9f), new Vector2(0, 3.5f), 3f, 30f);
                        break;

                    case Common.Constellation.TANTUM:
                        // Added suns: 2, 3, 3, 3. Here the wormhole is created before the
                        // magnetar; creation order sets child order, which decides the order the
                        // hierarchy scans visit these objects. The speed of -4 is passed to
                        // EinsteinRosen.Init unchanged.
                        solarSystem = AddSolarSystem(0, new Vector2(4.5f, 2.5f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.5f, 2.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.25f, -2.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(7, 4.5f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 4.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.5f, 0.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.25f, 2), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1, 1.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 4.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7.75f, 3.5f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, 1), false);
                        ss3 = AddSolarSystem(3, new Vector2(3.75f, -2), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.25f, -1), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.75f, -0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4.5f), false);
                        AddEinsteinRosen(new Vector2(6, 2), new Vector2(-6, -2), -4f, 7f);
                        AddMagnetar(new Vector2(0, 0), 60);
                        break;

                    case Common.Constellation.SPECULO:
                        // The flag is read only when CreateBlackHole runs, so setting it first in
                        // the case works the same. Added suns: 1, 2, 2, 4, one of them at the
                        // origin, plus two magnetars at (2, 0) and (-2, 0) with pulse durations 45
                        // and 60.
                        BlackHoleRotates = true;
                        solarSystem = AddSolarSystem(0, new Vector2(3.5f, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(0, 2.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.75f, 0.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, 0.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(0, -2.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.75f, -1), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, -1), false);
                        ss3 = AddSolarSystem(3, new Vector2(4.75f, -3.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 3.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 3.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 0), false);
                        AddEinsteinRosen(new Vector2(0, 9f), new Vector2(0, -2), 6f, 60f);
                        AddMagnetar(new Vector2(2, 0), 45);
                        AddMagnetar(new Vector2(-2, 0), 60);
                        break;

                    case Common.Constellation.PARS:
                        // Added suns: 2, 3, 3, 3. Two positioned wormholes, (-7, 0) to (3, 0) with
                        // speed 6 for 60, and (-1, 0) to (-4, 0) with speed -8 for 30, plus a
                        // magnetar.
                        solarSystem = AddSolarSystem(0, new Vector2(8, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7f, 1.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(6.75f, -2.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5.75f, 0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.5f, 3.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.25f, -4.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8.5f, 1.25f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2.25f, -4.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.75f, -1f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8f, 4f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, -1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-7.75f, -3.25f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 3.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, -3.5f), false);
                        AddEinsteinRosen(new Vector2(-7, 0), new Vector2(3, 0), 6f, 60f);
                        AddEinsteinRosen(new Vector2(-1, 0), new Vector2(-4, 0), -8f, 30f);
                        AddMagnetar(new Vector2(0, 0), 60);
                        break;

                    // UNLIMITED
                    case Common.Constellation.CHAOS:
                        // Added suns: 2, 3, 3, 3. Three positioned wormholes and no magnetar;
                        // BlackHoleRotates stays as it was.
                        solarSystem = AddSolarSystem(0, new Vector2(-2.25f, 2.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.25f, 3.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4f, 1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-0.25f, 4f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 0.25f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 2.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5.25f, 1.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, -2.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, -1.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -2.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-3.25f, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.25f, 4.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, -4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-7, -3), false);
                        AddEinsteinRosen(new Vector2(0, 9f), new Vector2(0, -2), 3, 60f);
                        AddEinsteinRosen(new Vector2(-7, 0), new Vector2(3, 0), 5, 45f);
                        AddEinsteinRosen(new Vector2(-1, 0), new Vector2(-4, 0), -8, 30f);
                        break;
                    case Common.Constellation.CENTRUM:
                        // Added suns: 2, 3, 3, 2. All three wormholes enter at (0, 0), where the
                        // magnetar also sits. A quantum caught by the first one in child order is
                        // flagged as suspended and then skipped by the others in the same pass, so
                        // it leaves through that wormhole's exit: (3, 2), (0, -5) or (7, 0).
                        BlackHoleRotates = true;
                        solarSystem = AddSolarSystem(0, new Vector2(4.75f, 2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0.75f, 4.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 3.75f), false);
                        ss1 = AddSolarSystem(1, new Vector2(6.75f, -1.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, -3.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -3), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -1.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-5, -3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.75f, -5), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8, -3), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8, 0.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6.75f, 3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, 2), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(0, 0), new Vector2(3, 2), 4, 50);
                        AddEinsteinRosen(new Vector2(0, 0), new Vector2(0, -5), -5, 60f);
                        AddEinsteinRosen(new Vector2(0, 0), new Vector2(7, 0), 5, 45f);
                        break;
                    case Common.Constellation.ORBITING:
                        // Every system here passes forTutorial false and rotatingSun true through
                        // the two optional parameters. Added suns: 2, 3, 3, 3, plus a magnetar.
                        solarSystem = AddSolarSystem(0, new Vector2(-0.75f, 1.75f), true, false, false, false, true);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 1.75f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(2, 0.75f), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2, 2.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 4.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 5.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(0.75f, -1.75f), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -1.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, 2.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2, -1), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, -3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -5), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.75f, -5.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        break;
                    case Common.Constellation.ANNULOS:
                        // Rotating-sun systems again, with added suns 2, 3, 3, 4, two wormholes
                        // entering at the origin and no magnetar.
                        solarSystem = AddSolarSystem(0, new Vector2(-1.25f, -1), true, false, false, false, true);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1.5f), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-2.75f, -2.75f), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -4), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2.75f, 2.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(0, 4), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.75f, 2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.75f, -2.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(0, -5.75f), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5.5f, -1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.5f, -1.5f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.25f, 3.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.25f, 3.75f), false);
                        AddEinsteinRosen(new Vector2(0, 0), new Vector2(3, 2), 4, 50);
                        AddEinsteinRosen(new Vector2(0, 0), new Vector2(0, -5), -5, 60f);
                        break;
                    case Common.Constellation.AEQUALIS:
                        // Every home position and added sun lies on the horizontal axis, between x
                        // -9.25 and 9.25. Two added suns per system, a magnetar and two positioned
                        // wormholes.
                        solarSystem = AddSolarSystem(0, new Vector2(2f, 0), true, false, false, false, true);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.25f, 0), false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(-6.5f, 0), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-8f, 0), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-9.25f, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(-2, 0), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, 0), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0), false);
                        ss3 = AddSolarSystem(3, new Vector2(6.25f, 0), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(7.75f, 0), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(9.25f, 0), false);
                        BlackHoleRotates = true;
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(-7, 0), new Vector2(3, 0), 6f, 60f);
                        AddEinsteinRosen(new Vector2(-1, 0), new Vector2(-4, 0), -8f, 30f);
                        break;
                    case Common.Constellation.TERMINUS:
                        // The player's system sits alone at (11, 0) with no added suns, against 2,
                        // 4 and 4 for the AI systems. Both wormholes get a duration of 99999,
                        // passed unchanged.
                        solarSystem = AddSolarSystem(0, new Vector2(11, 0), true, false, false, false, true);
                        ss1 = AddSolarSystem(1, new Vector2(-1.75f, 0), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 0), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.5f, -2.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.25f, 2.25f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 3.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6, 0), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.75f, -6), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.75f, 6), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 4), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3.75f), false);
                        BlackHoleRotates = true;
                        AddEinsteinRosen(new Vector2(-7, 2), new Vector2(3, -1), 6f, 99999f);
                        AddEinsteinRosen(new Vector2(-1, 1), new Vector2(-4, 2), -8f, 99999f);
                        break;

                    // COSMIC ADVENTURE
                    case Common.Constellation.SIMPLEX:

                        // Only two systems: the player with one added sun and system 1 with none.
                        solarSystem = AddSolarSystem(0, new Vector2(-3, -4), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, 2), false, true, false);
                        break;
                    case Common.Constellation.AEQUAL:

                        // Four systems with one added sun each.
                        solarSystem = AddSolarSystem(0, new Vector2(-1, -2), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1, 3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(4, 3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, 1), false);
                        ss3 = AddSolarSystem(3, new Vector2(4, -3), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -1), false);
                        break;
                    case Common.Constellation.ORBITUS:

                        // Four systems with one added sun each; black holes rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(-1, 0), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -3), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3, -1), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4, 1), false);
                        ss2 = AddSolarSystem(2, new Vector2(4, 3), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1.5f, 1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(2, -1), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -1), false);
                        BlackHoleRotates = true;
                        break;
                    case Common.Constellation.WORMHOLE:
                        // Added suns: 1, 1, 1, 2, plus one range wormhole (4, 3); black holes
                        // rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(-3.75f, 2.25f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.50f, 1.25f), false);
                        ss1 = AddSolarSystem(1, new Vector2(2.5f, 3), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(2.25f, 0.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(1f, -1.75f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3.75f, -1.5f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2.25f, -2.25f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.75f, -0.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-4.75f, -3.5f), false);
                        AddEinsteinRosen(4, 3);
                        BlackHoleRotates = true;
                        break;
                    case Common.Constellation.MAGNETAR:
                        // Added suns: 1, 2, 1, 2, plus a magnetar at the origin; black holes
                        // rotate.
                        solarSystem = AddSolarSystem(0, new Vector2(2.25f, 3.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2f, 3), false);
                        ss1 = AddSolarSystem(1, new Vector2(-5f, 0.75f), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3.75f, -1.5f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6.5f, -1.5f), false);
                        ss2 = AddSolarSystem(2, new Vector2(-1.5f, -3.25f), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(1, -3.25f), false);
                        ss3 = AddSolarSystem(3, new Vector2(2.75f, -1.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(4.75f, 1.25f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -0.75f), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        BlackHoleRotates = true;
                        break;
                    case Common.Constellation.PENDULI:
                        // Added suns: 1, 1, 2, 3. The same mirrored wormhole pair as TUTUS, with
                        // no magnetar.
                        solarSystem = AddSolarSystem(0, new Vector2(0, 1.75f), true, false, false);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-2, -1), false);
                        ss1 = AddSolarSystem(1, new Vector2(-3, 5), false, true, false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6, 0f), false);
                        ss2 = AddSolarSystem(2, new Vector2(6, 0), false, true, false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, 2.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, 5), false);
                        ss3 = AddSolarSystem(3, new Vector2(2.75f, -1.75f), false, true, false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3, -4.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, -4.75f), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5, -3.25f), false);
                        AddEinsteinRosen(new Vector2(0, 9f), new Vector2(0, -3.5f), 3f, 30f);
                        AddEinsteinRosen(new Vector2(0, -9f), new Vector2(0, 3.5f), 3f, 30f);
                        break;
                    case Common.Constellation.GYRATORIUS:
                        // Rotating-sun systems with added suns 1, 2, 2, 2, all four homes on the
                        // horizontal axis, plus a magnetar.
                        solarSystem = AddSolarSystem(0, new Vector2(3, 0), true, false, false, false, true);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, 1.5f), false);
                        ss1 = AddSolarSystem(1, new Vector2(-1.75f, 0), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -1.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-6f, 0), false);
                        ss2 = AddSolarSystem(2, new Vector2(-4, 0), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, -4), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1, 3.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-6, 0), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-0.75f, -6), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, -3.75f), false);
                        BlackHoleRotates = true;
                        AddMagnetar(new Vector2(0, 0), 60);
                        break;
                    case Common.Constellation.ULTIMUS:
                        // Rotating-sun systems with added suns 1, 2, 2, 2, a magnetar, and two
                        // wormholes entering at (1, 1) and (-2, -1).
                        solarSystem = AddSolarSystem(0, new Vector2(-0.75f, 1.75f), true, false, false, false, true);
                        solarSystem.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-5, 0), false);
                        ss1 = AddSolarSystem(1, new Vector2(2, 0.75f), false, true, false, false, true);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0f, 4.75f), false);
                        ss1.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-3, 5.75f), false);
                        ss2 = AddSolarSystem(2, new Vector2(0.75f, -1.75f), false, true, false, false, true);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(3f, -1.75f), false);
                        ss2.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(5.75f, 2.75f), false);
                        ss3 = AddSolarSystem(3, new Vector2(-2, -1), false, true, false, false, true);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(-1.75f, -3), false);
                        ss3.GetComponent<SolarSystem>().AddSun(false, true, new Vector2(0, -5), false);
                        AddMagnetar(new Vector2(0, 0), 60);
                        AddEinsteinRosen(new Vector2(1, 1), new Vector2(3, 2), 4, 50);
                        AddEinsteinRosen(new Vector2(-2, -1), new Vector2(0, -5), -5, 60f);
                        break;
                }
            }

            // Both sweeps start only for levels, with no initial delay, and repeat every 0.25
            // seconds; the intro branch never starts them.
            InvokeRepeating("CheckBlackHole", 0, 0.25f);

            InvokeRepeating("CheckEinsteinRosen", 0, 0.25f);

            // Ten sparkle effects at depth -11 are made for every level, whether or not a layout
            // was built.
            for (int i = 0; i < 10; i++)
            {
                Common.CreateGameObject(Common.GameObjectType.SPARKLE, this, new Vector3(0, 0, -11));
            }
        }

        // Runs on every branch, intro and snapshot included, so each SunCore just created and the
        // background animator match the saved graphics level.
        GraphicsLevelChanged();
    }
    //========================= END INIT ===================================

    public void AddString()
    {
        // The string object is parented here, with identity rotation and at the origin, before
        // StringEffect.Init runs, so Init receives an object already in this universe's hierarchy.
        GameObject stringItem = Common.CreateGameObject(Common.GameObjectType.STRING, this);
        stringItem.transform.parent = gameObject.transform;
        stringItem.transform.rotation = Quaternion.identity;
        stringItem.transform.position = Vector3.zero;
        stringItem.GetComponent<StringEffect>().Init(this);
    }
    
    public void AddEinsteinRosen(float horizontalRange, float verticalRange)
    {
        // Range wormhole: the object is reset to the origin and EinsteinRosen.Init receives the
        // two ranges. Parenting to this transform is what lets GetEinsteinRosens and
        // CheckEinsteinRosen find it.
        GameObject newGO = Common.CreateGameObject(Common.GameObjectType.EINSTEINROSEN, this);
        newGO.transform.parent = gameObject.transform;
        newGO.transform.rotation = Quaternion.identity;
        newGO.transform.position = Vector3.zero;
        newGO.GetComponent<EinsteinRosen>().Init(this, horizontalRange, verticalRange);
    }

    public void AddEinsteinRosen(Vector2 InPosition, Vector2 OutPosition, float speed, float duration)
    {
        // Positioned wormhole: the object itself stays at the origin, and Init gets Vector2.zero
        // followed by the entry and exit points, speed and duration exactly as given.
        GameObject newGO = Common.CreateGameObject(Common.GameObjectType.EINSTEINROSEN, this);
        newGO.transform.parent = gameObject.transform;
        newGO.transform.rotation = Quaternion.identity;
        newGO.transform.position = Vector3.zero;
        newGO.GetComponent<EinsteinRosen>().Init(this, Vector2.zero, InPosition, OutPosition, speed, duration);
    }

    public void AddMagnetar(Vector2 position, float pulseDuration)
    {
        // The magnetar object also stays at the origin; its working position and pulse duration
        // are handed to Magnetar.Init rather than set on the transform.
        GameObject newGO = Common.CreateGameObject(Common.GameObjectType.MAGNETAR, this);
        newGO.transform.parent = gameObject.transform;
        newGO.transform.rotation = Quaternion.identity;
        newGO.transform.position = Vector3.zero;
        newGO.GetComponent<Magnetar>().Init(this, position, pulseDuration);
    }

    /// <summary>
    /// Creates a solar system and records it in SolarSystems before any initialisation. When skipInit
    /// is true, Init is skipped and no sun-destroyed or sun-boom handlers are attached, so this
    /// controller plays no effects for that system.
    /// </summary>
    public GameObject AddSolarSystem(int model, Vector2 homeSunPosition, bool isPlayerOwner, bool isAIOwner, bool skipInit, bool forTutorial = false, bool rotatingSun = false)
    {
        GameObject newGO = Common.CreateGameObject(Common.GameObjectType.SOLARSYSTEM, this);
        // Recorded before Init, so the new system already appears in SolarSystems, at an index
        // equal to the number of systems made before it, while its own Init runs.
        SolarSystems.Add(newGO);
        newGO.transform.parent = gameObject.transform;
        if (!skipInit)
        {
            newGO.GetComponent<SolarSystem>().Init(this, model, homeSunPosition, isPlayerOwner, isAIOwner, forTutorial, rotatingSun);
            // Handlers are attached only after Init returns, so sun events raised during Init are
            // not seen here. Once attached, each system's events hold a reference back to this
            // controller.
            newGO.GetComponent<SolarSystem>().OnSunDestroyed += SunDestroyed;
            newGO.GetComponent<SolarSystem>().OnSunBoom += SunBoomEffect;
        }

        return newGO;
    }

    public float GetActiveSunMedium()
    {
        // Average number of suns per system: systems with 3 and 1 suns give 4 / 2 = 2.0. With an
        // empty list the float division 0 / 0 gives NaN.
        float sum = 0.0f;

        foreach (GameObject go in SolarSystems.Where(go => go != null))
            sum += go.GetComponent<SolarSystem>().GetNumberOfSuns();

        return sum / SolarSystems.Count;
    }

    public int GetTotalQuantumsInCore()
    {
        // Sums each system's own GetTotalQuantumsInCore, skipping null entries; with no systems
        // the result is 0.
        int number = 0;

        foreach (GameObject go in SolarSystems.Where(go => go != null))
            number += go.GetComponent<SolarSystem>().GetTotalQuantumsInCore();

        return number;
    }

    public int GetNumberOfActiveSuns()
    {
        // Counts suns as each system's GetNumberOfSuns reports them, with no check of each sun
        // here; GetTotalSun below computes the same sum in the same way.
        int sunCount = 0;
        foreach (GameObject go in SolarSystems.Where(go => go != null))
        {
            sunCount += go.GetComponent<SolarSystem>().GetNumberOfSuns();
        }
        return sunCount;
    }

    public int GetTotalSun()
    {
        int sunCount = 0;
        foreach (GameObject go in SolarSystems.Where(go => go != null))
        {
            sunCount += go.GetComponent<SolarSystem>().GetNumberOfSuns();
        }

        return sunCount;
    }

    public void CreateSwarmFromSunToNewSun(SunCore origin, Vector2 destination)
    {
        
        // The new sun is created first, inside the origin's own system, so the swarm has a target
        // to fly to. AddSun gets false as its second argument here, unlike the true used for
        // layout suns in Init.
        GameObject go = origin.GetSolarSystem().AddSun(false, false, destination, false);
        CreateSwarmFromSunToSun(origin, go);
        // The tutorial is told only after both the new sun and its swarm exist.
        if (isTutorial && Tutorial != null)
            Tutorial.GetComponent<UITutorial>().SunCreated();
    }
    
    public void CreateBlackHole(Vector2 position)
    {
        // The black hole gets this gameObject as a fourth argument to CreateGameObject, and its
        // SunCore sits on a child, hence GetComponentInChildren. Its rotation follows
        // BlackHoleRotates as it stands at that moment, and GetBlackHoles later finds it through
        // IsBlackHole.
        GameObject newGO = Common.CreateGameObject(Common.GameObjectType.BLACKHOLE, this, position, gameObject);
        newGO.GetComponentInChildren<SunCore>().InitBlackHole(BlackHoleRotates);
    }

    public void CreateSwarmFromSunToSun(SunCore origin, GameObject destinationSun)
    {
        // The swarm comes from the origin system's pool, carries the origin core's quantum list
        // and ownership flag, and is typed ADDSUN. Init runs before SwarmTo, so the swarm has its
        // quanta and type when it starts moving.
        GameObject go_swarm = origin.GetSolarSystem().SwarmPool.Spawn();
        go_swarm.GetComponent<Swarm>().Init(origin.GetCoreQuantumList(), Common.TypeOfSwarm.ADDSUN, this, origin.GetSolarSystem(), origin.IsPlayerOwner);
        go_swarm.GetComponent<Swarm>().SwarmTo(destinationSun);
    }

    public void CreateSwarmForSunAttack(SunCore origin, GameObject enemySun)
    {
        // Same steps as CreateSwarmFromSunToSun, but the swarm is typed ATTACK; the target is
        // normally a sun of another system, as in RemoteMessageAttackFromSunToSun.
        GameObject go_swarm = origin.GetSolarSystem().SwarmPool.Spawn();
        go_swarm.GetComponent<Swarm>().Init(origin.GetCoreQuantumList(), Common.TypeOfSwarm.ATTACK, this, origin.GetSolarSystem(), origin.IsPlayerOwner);        
        go_swarm.GetComponent<Swarm>().SwarmTo(enemySun);
    }
    
    public void CreateSwarmAfterSunDestroy(SolarSystem solarSystem, SunCore sunCore)
    {
        // A missing system or sun means no reward is spawned at all.
        if (solarSystem == null)
            return;
        if (sunCore == null) return;

        GameObject go_swarm1 = solarSystem.SwarmPool.Spawn();
        // Each swarm gets its own new list of NUMBER_OF_QUANTUM_FOR_SUN_DESTROY quanta, so the
        // reward is twice that constant. ORPHAN is the type GetSwarmWaiting later looks for.
        var list_1 = solarSystem.GetListOfNewQuantum(Common.NUMBER_OF_QUANTUM_FOR_SUN_DESTROY);
        var swarm1 = go_swarm1.GetComponent<Swarm>();
        swarm1.Init(list_1, Common.TypeOfSwarm.ORPHAN, this,
                    solarSystem, solarSystem.IsPlayerOwner);
        // The position is set after Init, so the swarm ends up at the destroyed sun's current
        // position whatever Init did with the transform.
        swarm1.transform.position = sunCore.GetCurrentPosition();
        swarm1.IsGeneratedAsReward = true;

        
        // The second reward swarm repeats the first with a fresh list, so both start at the same
        // spot.
        GameObject go_swarm2 = solarSystem.SwarmPool.Spawn();
        var list_2 = solarSystem.GetListOfNewQuantum(Common.NUMBER_OF_QUANTUM_FOR_SUN_DESTROY);
        var swarm2 = go_swarm2.GetComponent<Swarm>();
        swarm2.Init(list_2, Common.TypeOfSwarm.ORPHAN,
                    this, solarSystem, solarSystem.IsPlayerOwner);
        swarm2.transform.position = sunCore.GetCurrentPosition();
        swarm2.IsGeneratedAsReward = true;
    }

    //========================= SELECTION =====================================
    public bool GetIsSomethingSelected()
    {
        // Both lookups always run; the result is true when a selected player sun, a selected
        // swarm, or both are found.
        GameObject sun = GetSunSelected();
        Swarm swarm = GetSwarmSelected();

        return !(sun == null && swarm == null);
    }

    public void MouseDown(Vector2 position)
    {

        // Clicks on UI elements never reach the board.
        if (Common.IsPointerOverUIObject())
        {
            return;
        }

        // Only player-owned swarms are tested, and only active ones, since GetComponentsInChildren
        // is called without includeInactive.
        bool foundSwarmToDeselect = false;
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetComponent<Swarm>().isPlayerOwner))
        {
            foreach (GameObject quantum in go.GetComponent<Swarm>().quantumsSwarm.Where(go => go != null))
            {
                Quantum q = quantum.GetComponent<Quantum>();
                // A swarm counts as hit when any one of its quanta lies closer than
                // MINIMUM_MAGNITUDE_FOR_SWARM_SELECT to the click.
                if ((q.GetPosition() - position).magnitude < Common.MINIMUM_MAGNITUDE_FOR_SWARM_SELECT)
                {
                    //select the specific swarm
                    ResetSwarmSelectors(go);
                    go.GetComponent<Swarm>().SetPositionAndActivateSelector(position);
                    foundSwarmToDeselect = true;
                    // This break leaves only the quantum loop. Later swarms are still tested, and
                    // a later hit resets this swarm's selector, so the last hit swarm in child
                    // order ends up selected.
                    break;
                }
            }
        }

        if (!foundSwarmToDeselect)
        {
            //if no swarm is selected then check for a player's sun with an active selector
            foreach (SunCore go in GetComponentsInChildren<SunCore>().Where(go => go != null && go.IsPlayerOwner && go.coreEnergy >= Common.MINIMUM_QUANTUM_FOR_SUN_INT && go.GetTotalQuantumsInCore() > 0 && go.IsSelectorActive()))
            {
                // The filter above requires a player sun with coreEnergy of at least
                // MINIMUM_QUANTUM_FOR_SUN_INT, quanta in its core and an active selector.
                SolarSystem solarSystem = go.GetSolarSystem();
                // A new sun is grown only on a free point, meaning IsPointOccupied finds no sun
                // there, and only while the system has fewer than
                // MAXIMUM_NUMBER_OF_SUN_PER_SOLAR_SYSTEM suns.
                if (IsPointOccupied(position) == null && solarSystem != null && solarSystem.GetNumberOfSuns() < Common.MAXIMUM_NUMBER_OF_SUN_PER_SOLAR_SYSTEM)
                {
                    CreateSwarmFromSunToNewSun(go, position);
                    go.ResetSelector();
                }
                // Only the first matching sun is ever considered: if the point is taken or the
                // system is full, the click does nothing and that sun's selector stays active.
                break;
            }
        }

    }
    //========================= END SELECTION =================================

    //========================== GET ==========================================
    public GameObject GetSolarSystem(int index)
    {
        // Indexes at or beyond Count return null. A negative index is not caught here, and List
        // throws for it.
        if (SolarSystems.Count <= index) return null;

        return SolarSystems[index];
    }
    public GameObject GetSolarSystemByID(int ID)
    {
        try
        {
            // Returns the first non-null system whose GetID equals ID, or null. Any exception
            // raised during the lookup is logged with a SUNW prefix, and null is returned for it
            // as well.
            if (SolarSystems != null)
                return SolarSystems.Where(go => go != null)
                                .FirstOrDefault(go => go.GetComponent<SolarSystem>().GetID() == ID);
            else
                return null;
        }
        catch(Exception ex)
        {
            Debug.Log(" ");
            Debug.Log(string.Format("SUNW Unvierse.GetSolarSystemByID exception {0}", ex.Message));
            Debug.Log(" ");
        }
        return null;
    }
    /// <summary>
    /// The first of the player's suns, in list order, whose core selector is active.
    /// </summary>
    public GameObject GetSunSelected()
    {
        foreach (GameObject go in SolarSystems.Where(go => go != null && go.GetComponent<SolarSystem>().IsPlayerOwner))
            foreach (GameObject sun in go.GetComponent<SolarSystem>().ListOfSuns.Where(go => go != null))
            {
                // The value returned is the sun's root object from ListOfSuns, not its SunCore
                // child.
                if (sun.GetComponentInChildren<SunCore>().IsSelectorActive())
                    return sun;
            }

        return null;
    }
    public List<EinsteinRosen> GetEinsteinRosens()
    {
        // Builds a new list on every call from active children only; CheckEinsteinRosen calls it
        // four times a second.
        return GetComponentsInChildren<EinsteinRosen>().Where(go => go != null).ToList();
    }
    
    public List<SunCore> GetBlackHoles()
    {
        // Black holes are SunCore children flagged IsBlackHole. Only active objects are found, and
        // CheckBlackHole tests BlackHoleIsActive separately.
        return GetComponentsInChildren<SunCore>().Where(go => go != null && go.IsBlackHole).ToList();
    }
    public Swarm GetSwarmSelected()
    {
        // Returns the first selected swarm in hierarchy order, of any owner.
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null))
            if (go.GetIsSelected())
                return go;

        return null;
    }
    public GameObject GetSwarmByID(SolarSystem solarSystem, int ID)
    {
        // IDs are matched only among swarms of the given system, so equal IDs in different systems
        // never collide.
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() == solarSystem))
        {
            if (go.GetComponent<Swarm>().GetID() == ID)
                return go.gameObject;
        }

        return null;
    }
    public IEnumerable<Swarm> GetSwarms(SolarSystem solarSystem)
    {
        // GetComponentsInChildren runs at once, but the filter is deferred. Each enumeration
        // re-checks that captured array, so swarms created after the call are never included.
        return GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() == solarSystem);
    }
    public void ResetSwarmSelectors(Swarm excludedSwarm)
    {
        // Passing null resets every active swarm's selector, since no swarm equals null.
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null && go != excludedSwarm))
        {
            go.ResetSelector();
        }
    }
    public Swarm GetSwarmWaiting(SolarSystem solarSystem)
    {
        // Returns the first active ORPHAN swarm of this system in child order, such as the reward
        // swarms from CreateSwarmAfterSunDestroy, or null when there is none.
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() == solarSystem &&
                    go.GetTypeOfSwarm() == Common.TypeOfSwarm.ORPHAN))
        {
            return go;
        }

        return null;
    }
    public GameObject GetCoreEnergyLowestSun(SolarSystem solarSystem)
    {
        GameObject lowestSun = null;
        // Only suns whose energy is below MINIMUM_QUANTUM_FOR_SUN_INT, and also below this
        // starting bound, can be chosen; null means none qualified. With energies 5, 2 and 2, all
        // under the minimum, the first sun at 2 wins, because a tie does not pass the strict
        // comparison.
        float lowestEnergy = 999;

        foreach (GameObject go in solarSystem.ListOfSuns.Where(go => go != null))
            if (go.GetComponentInChildren<SunCore>() != null)
            {
                float energy = go.GetComponentInChildren<SunCore>().GetCoreEnergy();
                if (energy < Common.MINIMUM_QUANTUM_FOR_SUN_INT && energy < lowestEnergy)
                {
                    lowestEnergy = energy;
                    lowestSun = go;
                }
            }

        return lowestSun;
    }
    public GameObject GetHighestSun(SolarSystem solarSystem)
    {
        GameObject highestSun = null;
        // Starts at 0 with a strict comparison, so a system whose suns all hold 0 quanta in their
        // cores returns null. On a tie the earlier sun in ListOfSuns wins.
        var energy = 0.0f;

        foreach (GameObject go in solarSystem.ListOfSuns.Where(go => go != null))
            if (go.GetComponentInChildren<SunCore>() != null)
            {
                float val = go.GetComponentInChildren<SunCore>().GetTotalQuantumsInCore();
                if (val > energy)
                {
                    energy = val;
                    highestSun = go;
                }
            }

        return highestSun;
    }

    public void PlayQuantumGenerationSound()
    {
        // Returns quietly when no source is assigned; PlayOneShot lets repeated generation sounds
        // overlap.
        if (audioSourceQuantum == null)
            return;
        audioSourceQuantum.PlayOneShot(audioClipForQuantumGeneration, volumeQuantumGeneration);
    }
    public void PlayQuantumDestroy()
    {
        // Uses the same source as the generation sound, with its own volume scale.
        audioSourceQuantum.PlayOneShot(audioClipForQuantumDestroy, volumeQuantumDestroy);
    }

    public void GraphicsLevelChanged()
    {
        // Every active SunCore, black holes included, updates itself before the background is
        // changed.
        foreach (SunCore go in GetComponentsInChildren<SunCore>())
        {
            go.GraphicsLevelChanged();
        }

        Common.GraphicsLevel graphicsLevel = PlayerPrefsManager.GetGraphicsLevel();

        // LOW freezes the background: its animator is disabled, then the object is marked static.
        // Every other level undoes this in the reverse order.
        switch (graphicsLevel)
        {
            case Common.GraphicsLevel.LOW:
                if (UniverseBackground != null)
                {
                    // GetComponentInChildren also checks the background object itself, so the
                    // Animator may sit on it or on any object below it.
                    UniverseBackground.GetComponentInChildren<Animator>().enabled = false;
                    UniverseBackground.gameObject.isStatic = true;
                }
                break;

            default:
                if (UniverseBackground != null)
                {
                    UniverseBackground.gameObject.isStatic = false;
                    UniverseBackground.GetComponentInChildren<Animator>().enabled = true;
                }
                break;
        }
    }

    //========================= IS POINT OCCUPIED ===========================
    // returns the sun that contains the specified point or lies close to it.
    public GameObject IsPointOccupied(Vector2 point)
    {

        // Scans systems in list order and each system's suns in ListOfSuns order.
        foreach (GameObject goSolar in SolarSystems.Where(go => go != null))
        {
            List<GameObject> suns = goSolar.GetComponent<SolarSystem>().ListOfSuns;
            if (suns != null)
                foreach (GameObject go in suns.Where(go => go != null))
                {
                    SunCore sunCore = go.GetComponentInChildren<SunCore>();

                    if (sunCore != null)
                    {
                        bool result = sunCore.ContainsPoint(point);
                        // Distance is measured from the sun object's transform position. With the
                        // default radius of 1.5, a point at (1, 0) counts as taken by a sun at (2,
                        // 0), whose distance is 1, whatever ContainsPoint says.
                        float distance = (point - (Vector2)go.transform.position).magnitude;

                        // The first match in scan order is returned; null means the point is free.
                        if (result || distance < MinimumMagnitudeForNearestSun)
                            return go;
                    }
                }
        }
        return null;
    }
    //=========================END IS POINT OCCUPIED ===========================
    
    public void RemoteMessageMoveFromSunToSun(int solarSystemID, int fromSunID, int toSunID)
    {
        // Both suns are looked up in the same system, so this moves quanta from one of its suns to
        // another.
        GameObject solarSystem = GetSolarSystemByID(solarSystemID);
        if (solarSystem != null)
        {
            GameObject fromSun = solarSystem.GetComponent<SolarSystem>().GetSunByID(fromSunID);
            GameObject toSun = solarSystem.GetComponent<SolarSystem>().GetSunByID(toSunID);
            // If either sun ID fails to resolve, the command does nothing.
            if (toSun != null && fromSun != null)
                CreateSwarmFromSunToSun(fromSun.GetComponentInChildren<SunCore>(), toSun);
        }
    }
    
    /// <summary>
    /// Remote command: grow a new sun at newPos from an existing sun. An unknown system or sun does
    /// nothing.
    /// </summary>
    public void RemoteMessageMoveFromSunToSun(int solarSystemID, int fromSunID, Vector2 newPos)
    {
        // The null-conditional operator gives null for an unknown system ID without calling
        // GetComponent.
        SolarSystem solarSystem = GetSolarSystemByID(solarSystemID)?.GetComponent<SolarSystem>();
        if (solarSystem != null)
        {
            GameObject fromSun = solarSystem.GetSunByID(fromSunID);
            if (fromSun != null)
                CreateSwarmFromSunToNewSun(fromSun.GetComponentInChildren<SunCore>(), newPos);
        }
    }

    /// <summary>
    /// Remote command: attack a sun in another system. Both systems and both suns must resolve.
    /// </summary>
    public void RemoteMessageAttackFromSunToSun(int solarSystemID1, int solarSystemID2, int fromSunID, int toSunID)
    {
        // The two systems are resolved separately, and the command runs only if both exist and
        // both sun IDs resolve in their own systems.
        GameObject solarSystem1 = GetSolarSystemByID(solarSystemID1);
        GameObject solarSystem2 = GetSolarSystemByID(solarSystemID2);
        if (solarSystem1 != null && solarSystem2 != null)
        {
            GameObject fromSun = solarSystem1.GetComponent<SolarSystem>().GetSunByID(fromSunID);
            GameObject toSun = solarSystem2.GetComponent<SolarSystem>().GetSunByID(toSunID);

            if (fromSun != null && toSun != null)
                CreateSwarmForSunAttack(fromSun.GetComponentInChildren<SunCore>(), toSun);
        }
    }

    public void RemoteMessageMoveSwarmToSun(int solarSystemID1, int swarmID, int toSunID)
    {
        // The swarm is looked up among system 1's swarms and the target sun in that same system,
        // then the swarm is redirected with type ADDSUN.
        GameObject solarSystem1 = GetSolarSystemByID(solarSystemID1);
        if (solarSystem1 != null)
        {
            GameObject swarm = GetSwarmByID(solarSystem1.GetComponent<SolarSystem>(), swarmID);
            GameObject toSun = solarSystem1.GetComponent<SolarSystem>().GetSunByID(toSunID);
            if (swarm != null)
                swarm.GetComponent<Swarm>().SwarmTo(toSun, Common.TypeOfSwarm.ADDSUN);
        }
    }

    public void RemoteMessageMoveSwarmToEnemySun(int solarSystemID1, int solarSystemID2, int swarmID, int toSunID)
    {
        // The swarm belongs to system 1 and the target sun to system 2; the redirect uses type
        // ATTACK.
        GameObject solarSystem1 = GetSolarSystemByID(solarSystemID1);
        GameObject solarSystem2 = GetSolarSystemByID(solarSystemID2);
        if (solarSystem1 != null && solarSystem2 != null)
        {
            GameObject swarm = GetSwarmByID(solarSystem1.GetComponent<SolarSystem>(), swarmID);
            GameObject toSun = solarSystem2.GetComponent<SolarSystem>().GetSunByID(toSunID);
            if (swarm != null)
                swarm.GetComponent<Swarm>().SwarmTo(toSun, Common.TypeOfSwarm.ATTACK);
        }
    }

    // prevent quantums from getting lost in space
    private void CheckforDisperde()
    {
        // Every quantum of a system with no attackable suns left is dispersed unless it is already
        // DYING. A second pass below does the same for the quanta of swarms whose GetSolarSystem
        // is null, which is a different test from the ORPHAN swarm type.
        foreach (GameObject ss in SolarSystems.Where(go => go != null) )
        {
            SolarSystem solarSystem = ss.GetComponentInChildren<SolarSystem>();
            if (solarSystem != null && solarSystem.GetNumberOfAttackableSuns() == 0)
                foreach (Quantum go in GetComponentsInChildren<Quantum>()
                    .Where(go => go != null && go.GetSolarSystem() == solarSystem && go.quantumStatus != Quantum.MovementType.DYING))
                {
                    // Quanta are found by scanning all active children once for each such system,
                    // not through the system's own lists.
                    go.DisperdQuantum();
                }
        }

        // anche per swrm orfani
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null && go.GetSolarSystem() == null))
            foreach (GameObject q in go.quantumsSwarm.Where(go => go != null && go.GetComponentInChildren<Quantum>() != null &&
            go.GetComponentInChildren<Quantum>().quantumStatus != Quantum.MovementType.DYING))
                q.GetComponentInChildren<Quantum>().DisperdQuantum();
    }
    
    // Gestisce il pop up del vincere e perdere!
    private bool CheckForWinner()
    {
        // Tutorial matches never end through this check, so Update keeps calling it every second.
        if (isTutorial)
            return false;

        // PlayerHasNoSuns starts true and becomes false only when a player-owned system with
        // attackable suns is seen. The result is a loss exactly when no player system has any
        // attackable suns.
        bool PlayerHasSuns = false;
        bool PlayerHasNoSuns = true;

        // Each system with attackable suns overwrites PlayerHasSuns with its own owner test, so
        // the flag holds the result for the last such system in list order. Example: the player
        // with 2 attackable suns and every AI system with none leaves only the player in the
        // filter, so PlayerHasSuns ends true and the match is won.
        foreach (GameObject go in SolarSystems.Where(go => go != null && go.GetComponent<SolarSystem>().GetNumberOfAttackableSuns() > 0))
            if (go.GetComponent<SolarSystem>().IsPlayerOwner)
            {
                PlayerHasNoSuns = false;
                PlayerHasSuns = true;
            }
            else
                PlayerHasSuns = false;

        // debugWinner skips the board test and takes this branch on the first check.
        if (PlayerHasSuns || debugWinner)
        {
            if (!Common.IsDemoVersion())
            {
                // Progress is stored as the level value plus one, so finishing level 5 records 6.
                PlayerPrefsManager.SetLastLevelPassed((int)Common.constellationToStart + 1);
				// Negative values also record their magnitude: finishing -3 stores -2 through
				// SetLastLevelPassed and 3 through SetLastLevelPassedChristmas.
				if (Common.constellationToStart < 0) {
					int christmasLevel = -(int)Common.constellationToStart;
					Debug.Log("SUNW SetLastLevelPassedChristmas " + christmasLevel);
					PlayerPrefsManager.SetLastLevelPassedChristmas(christmasLevel);
				}

            }

            // The win panel is driven through UIPanelLose as well. Analytics then record ENDWIN
            // with Common.GameTime as the value, after the GPG call that runs only outside the
            // demo.
            PanelWin.GetComponent<UIPanelLose>().Show();
            if (!Common.IsDemoVersion())
                    GPGManager.Instance.GPGForWinner(Common.constellationToStart, Common.GameTime);
            // ANALYTICS
            if (GA != null)
                GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.LEVEL.ToString(),
            Common.GAAction.ENDWIN.ToString(), Common.constellationToStart.ToString(), Common.GameTime);
            return true;
        }
        else if (PlayerHasNoSuns)
        {
            // On a loss, the GPG call is skipped in the demo, but the panel and the raised
            // difficulty multiplier for this level happen in every build.
            if (!Common.IsDemoVersion())
                GPGManager.Instance.GPGForLoser(Common.constellationToStart, Common.GameTime);
            PanelLose.GetComponent<UIPanelLose>().Show();
            PlayerPrefsManager.IncreaseDifficultMultiplier(Common.constellationToStart);
            // ANALYTICS
            if (GA != null)
                GA.GetComponent<GoogleAnalyticsScript>().LogEvent(Common.GACategory.LEVEL.ToString(),
              Common.GAAction.ENDLOSE.ToString(), Common.constellationToStart.ToString(), Common.GameTime);
            return true;
        }
        // Neither outcome yet; the next check comes about a second later.
        return false;
    }

    private void CheckEinsteinRosen()
    {
        // Runs every 0.25 seconds once a level is built.
        List<EinsteinRosen> einsteinRosens = GetEinsteinRosens();
        if (einsteinRosens != null && einsteinRosens.Count > 0)
            foreach (EinsteinRosen einsteinRosen in einsteinRosens)
            {
                // Only active quanta in SWARMING state that are not yet suspended are tested. The
                // filter is evaluated lazily, so a quantum moved by an earlier wormhole in the
                // same pass is skipped by later ones.
                foreach (Quantum go in GetComponentsInChildren<Quantum>()
                .Where(go => go != null && go.isActiveAndEnabled && go.quantumStatus == Quantum.MovementType.SWARMING && !go.EinstenRosenSuspended))
                {
                    Vector2 newOutPosition;
                    if (einsteinRosen.ContainsPoint((Vector2)go.gameObject.transform.position, out newOutPosition))
                    {
                        // Suspension is set before the move. This method never clears it, so a
                        // quantum goes through a wormhole at most once until other code resets the
                        // flag.
                        go.EinstenRosenSuspended = true;
                        // The quantum lands within 0.5 world units of the exit: insideUnitCircle
                        // gives a random point in the unit disc, scaled by 0.5 and added to the
                        // exit point. Assigning the Vector2 sum to the position sets z to 0.
                        go.transform.position = newOutPosition + 0.5f * UnityEngine.Random.insideUnitCircle;
                    }
                }
            }
    }

    private void CheckBlackHole()
    {
        // This count only gates the scan; the black holes themselves come from the hierarchy.
        if (NumberOfBlackHoles == 0)
            return;

        List<SunCore> blackHoles = GetBlackHoles();
        if (blackHoles != null && blackHoles.Count > 0)
            foreach (SunCore blackHole in blackHoles.Where(bh => bh.GetComponent<SunCore>().BlackHoleIsActive))
            {
                // Every active quantum is tested against each active black hole, whatever its
                // owner or state.
                foreach (Quantum go in GetComponentsInChildren<Quantum>()
                .Where(go => go != null && go.isActiveAndEnabled))
                {
                    if (blackHole.ContainsPoint((Vector2)go.gameObject.transform.position))
                    {
                        // A quantum inside a black hole collapses into it.
                        go.CollapseToAndDie(blackHole.gameObject);
                        // An AI-owned quantum that still belongs to a swarm makes that swarm
                        // retreat to its nearest sun; player swarms are not redirected here.
                        if (go != null && !go.GetSolarSystem().IsPlayerOwner && go.swarm != null)
                            go.swarm.BackToNearestSun();
                    }
                }
            }
    }
    //====================
    private void SunDestroyed(SolarSystem solarSystem, GameObject sun)
    {
        // Subscribed for each initialised system in AddSolarSystem. The position is read from the
        // SunCore before anything else changes.
        Vector2 sunDestroyPosition = sun.GetComponentInChildren<SunCore>().GetCurrentPosition();
        solarSystem.sunDestroy.transform.position = sunDestroyPosition;
        // The system's single sunDestroy object is moved and its SunBoom state played, so
        // destroyed suns of one system share one effect object, moved each time to the newest
        // position.
        solarSystem.sunDestroy.GetComponent<Animator>().Play("SunBoom");
        audioSourceDestroy.PlayOneShot(audioClipForSunDestroy, volumeSunDestroy);

        // Every active swarm of any system whose destination is missing or is a destroyed sun is
        // stopped.
        foreach (Swarm go in GetComponentsInChildren<Swarm>().Where(go => go != null))
            if (go.GetDestinationSun() == null || go.GetDestinationSun().GetComponentInChildren<SunCore>().GetIsDestroyed())
                go.StopSwarm();

        // A black hole appears only where an attackable sun was destroyed.
        if (sun.GetComponentInChildren<SunCore>().IsAttackable)
            CreateBlackHole(sunDestroyPosition);

        if (isTutorial && Tutorial != null)
            Tutorial.GetComponent<UITutorial>().SunDestroyed();

    }
    private void SunBoomEffect(SolarSystem solarSystem, Vector2 position)
    {
        // Subscribed for each initialised system in AddSolarSystem. A system without a sunBoom
        // object gets neither the animation nor the sound, but the tutorial is still told.
        if (solarSystem.sunBoom != null)
        {
            solarSystem.sunBoom.transform.position = position;
            solarSystem.sunBoom.GetComponent<Animator>().Play("SunBoom");
            audioSourceBoom.PlayOneShot(audioClipForSunBoom, volumeSunBoom);
        }
        if (isTutorial && Tutorial != null)
            Tutorial.GetComponent<UITutorial>().SunBecomeActive();
    }
    public void DestroyQuantumsDueToMagnetar(Vector2 position)
    {
        foreach (Quantum go in GetComponentsInChildren<Quantum>().Where(go => go != null && go.isActiveAndEnabled))
        {
            // Every active swarming quantum, plus each other active quantum with a 50 percent
            // chance, gets a destroy timer. The random roll is made only for quanta that are not
            // swarming, because the first test short-circuits.
            if (go.quantumStatus == Quantum.MovementType.SWARMING || UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
            {
                // The timer is 2 × distance / 10, that is distance / 5: a quantum 5 units from the
                // position gets 1.0 and one 12 units away gets 2.4, so the effect spreads outward
                // from that point.
                float distanceTime = 2.0f * ((position - go.GetPosition()).magnitude / 10);
                go.SetDestroyTimer(distanceTime);
            }
        }
    }
    public void SunBoom2Effect()
    {
        // Stop also ends one-shot clips on this source, so each call cuts off the previous boom2,
        // and at most one plays at a time.
        if (audioSourceBoom2.isPlaying)
            audioSourceBoom2.Stop();
        audioSourceBoom2.PlayOneShot(audioClipForSunBoom2, volumeSunBoom2);
    }


}
