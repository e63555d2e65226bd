// The engine's part: the "Game" and "Tutorial" scenes, built in code as shared/SCENES.md lists them.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class GameScene
    {
        /// <summary>
        /// Corona tints for the four models, in slot order. Build hands the Universe a clone of
        /// this array, so changing universe.sunCoronaColors in one built scene leaves this shared
        /// array, and every later build, untouched.
        /// </summary>
        static readonly Color[] CoronaColors =
        {
            new Color(1f, 0.85f, 0.3f), new Color(1f, 0.3f, 0.3f), new Color(0.3f, 1f, 0.4f), new Color(0.3f, 0.6f, 1f)
        };

        /// <summary>
        /// Builds the game scene in a fixed order: camera, Universe with its tap field, sounds,
        /// per-model art, templates, interface, and finally the Universe's mode flags. With
        /// tutorial true it makes the "Tutorial" variant, which tells the menu to unlock the
        /// tutorial achievement and adds the step list. BuildSnapshot reuses this method, so any
        /// value it wants different must be set after this returns.
        /// </summary>
        public static void Build(bool tutorial)
        {
            // An orthographic camera at z = -10, sized by the shared default from Common. The
            // intro scene sets up its camera the same way.
            Camera camera = Kit.Make<Camera>("Main Camera");
            camera.orthographic = true;
            camera.orthographicSize = Common.ORTO_SIZE_DEFAULT;
            camera.transform.position = new Vector3(0, 0, -10);

            GameObject universeObject = Kit.Make("Universe");
            Universe universe = universeObject.AddComponent<Universe>();
            // TouchCamera is given the Universe object rather than the Universe component.
            camera.gameObject.AddComponent<TouchCamera>().universe = universeObject;

            // A 40 x 40 unit collider centred on the origin, at z = 1, farther from the camera
            // than objects at z = 0. With Tap below, a tap on any spot of the field is passed to
            // the Universe object as its handler.
            BoxCollider2D field = Kit.Make<BoxCollider2D>("Field");
            field.size = new Vector2(40, 40);
            field.transform.position = new Vector3(0, 0, 1);
            Tap(field.gameObject, universeObject, camera);

            // The background is an animated object whose Image shows a blank sprite named after
            // the nebula art.
            GameObject background = Kit.Animated("Background");
            universe.UniverseBackground = background.AddComponent<Image>();
            universe.UniverseBackground.sprite = Kit.Blank("Backgrounds/nebula");

            // Sounds: one source per kind on the Universe itself.
            universe.audioSourceBoom = Audio(universeObject, null);
            universe.audioSourceBoom2 = Audio(universeObject, null);
            universe.audioSourceDestroy = Audio(universeObject, null);
            universe.audioSourceQuantum = Audio(universeObject, null);
            // Only the two ambient sources get a clip up front, each a new clip carrying just its
            // name. The four effect sources start without one, and the five clips below are
            // separate named objects held by the Universe, not attached to any source here.
            universe.audioSourceAmbient1 = Audio(universeObject, "Ambient1");
            universe.audioSourceAmbient2 = Audio(universeObject, "Ambient2");
            universe.audioClipForSunBoom = new AudioClip { name = "SunBoom" };
            universe.audioClipForSunBoom2 = new AudioClip { name = "SunBoom2" };
            universe.audioClipForSunDestroy = new AudioClip { name = "SunDestroy" };
            universe.audioClipForQuantumDestroy = new AudioClip { name = "QuantumDestroy" };
            universe.audioClipForQuantumGeneration = new AudioClip { name = "QuantumGeneration" };

            // The four models (player, then three AI): art, corona tint, boom and destroy effects.
            universe.sunTextures = new Sprite[4];
            universe.sunAuraTextures = new Sprite[4];
            universe.quantumTextures = new Sprite[4];
            universe.sunCoronaColors = (Color[])CoronaColors.Clone();
            universe.SunBooms = new GameObject[4];
            universe.SunDestroys = new GameObject[4];
            // Slot i holds model i's art, while the sprite and effect names count from 1. For
            // example, i = 0 gives "Sun1", "SunAura1", "Quantum1", "SunBoom1" and "SunDestroy1".
            // All five arrays are sized 4, the same count as the corona colours.
            for (int i = 0; i < 4; i++)
            {
                universe.sunTextures[i] = Kit.Blank("Sun" + (i + 1));
                universe.sunAuraTextures[i] = Kit.Blank("SunAura" + (i + 1));
                universe.quantumTextures[i] = Kit.Blank("Quantum" + (i + 1));
                universe.SunBooms[i] = Kit.Animated("SunBoom" + (i + 1));
                universe.SunDestroys[i] = Kit.Animated("SunDestroy" + (i + 1));
            }

            // Prefabs is made inactive, so every template hung under it is inactive in the
            // hierarchy, even where its own object is created active.
            GameObject prefabs = Kit.Make("Prefabs", null, false);
            universe.solarSystemTemplate = Kit.Make<SolarSystem>("SolarSystem", prefabs).gameObject;
            // Suns and black holes share one builder. The last argument decides the tap wiring and
            // the black-hole extras.
            universe.sunTemplate = SunTemplate("Sun", prefabs, camera, false);
            universe.blackHoleTemplate = SunTemplate("BlackHole", prefabs, camera, true);
            universe.quantumTemplate = QuantumTemplate(prefabs);
            universe.swarmTemplate = Kit.Make<Swarm>("Swarm", prefabs).gameObject;
            universe.opponentTemplate = Kit.Make<Opponent>("Opponent", prefabs).gameObject;
            universe.sunSparkleTemplate = Kit.Make<SunSparkle>("SunSparkle", prefabs).gameObject;
            // The string effect gets its Universe reference before it is stored as a template.
            StringEffect stringEffect = Kit.Make<StringEffect>("String", prefabs);
            stringEffect.universe = universe;
            universe.stringTemplate = stringEffect.gameObject;
            universe.sparkleTemplate = SparkleTemplate(prefabs);
            // Both of these template helpers take the Universe component and store it on the
            // component they add.
            universe.einsteinRosenTemplate = EinsteinRosenTemplate(prefabs, universe);
            universe.magnetarTemplate = MagnetarTemplate(prefabs, universe);

            // Interface.
            GameObject panelPower = Kit.Animated("PanelPower");
            // The power panel gets four bar children, Value1 to Value4, each built by Bar. It also
            // gets the Universe object and is marked pinnable.
            UIPowerShower power = panelPower.AddComponent<UIPowerShower>();
            power.Universe = universeObject;
            power.NormalizedValue = 200;
            power.IsPinnable = true;
            power.Value1 = Bar("Value1", panelPower);
            power.Value2 = Bar("Value2", panelPower);
            power.Value3 = Bar("Value3", panelPower);
            power.Value4 = Bar("Value4", panelPower);

            GameObject panelMenu = Kit.Animated("PanelMenu");
            UIPanelMenu menu = panelMenu.AddComponent<UIPanelMenu>();
            menu.UniverseCamera = camera;
            // The menu is handed the power panel as its pinned panel, the counterpart of
            // power.IsPinnable above. unlockAchievementTutorial simply mirrors the tutorial
            // argument.
            menu.PinnedPanel = panelPower;
            menu.unlockAchievementTutorial = tutorial;

            // The win and lose panels are built the same way by Panel. The Universe keeps both.
            universe.PanelWin = Panel("PanelWin");
            universe.PanelLose = Panel("PanelLose");
            Kit.Animated("PanelSetup").AddComponent<UIPanelSetup>();

            // ButtonPlay starts showing its On picture, and it is given the menu panel. The audio
            // button's toggle is not kept.
            UITogglePlay play = TwoState<UITogglePlay>("ButtonPlay");
            play.UIPanelMenu = panelMenu;
            TwoState<UIToggleAudio>("ButtonAudio");

            UITimer timer = Kit.Make<UITimer>("Timer");
            // The timer's Text child starts with this placeholder reading.
            Kit.Make<Text>("TimerText", timer.gameObject).text = "00 : 00";

            UITimeSpeed timeSpeed = Kit.Make<UITimeSpeed>("TimeSpeed");
            timeSpeed.TimeSpeedSlider = Kit.Make<RectTransform>("TimeSpeedSlider", timeSpeed.gameObject).gameObject;
            timeSpeed.timeSpeedText = Kit.Make<Text>("TimeSpeedText", timeSpeed.gameObject);
            timeSpeed.timeSpeedText.text = "TIMESPEED 1";
            // This handler is registered by object name. Program's drag command moves the
            // RectTransform of the object named "TimeSpeedSlider", then looks up this entry and
            // calls it, so timeSpeed updates from the new position. If either name changes, the
            // lookup quietly finds no handler.
            Kit.DragHandlers["TimeSpeedSlider"] = () => timeSpeed.UpdatePosition();

            Kit.Make<UIGraphicsSelector>("GraphicsSelector").universe = universeObject;
            Kit.Make<UIGraphicsLevelSelected>("GraphicsLevel").gameObject.AddComponent<Text>();
            Kit.Make<FPSDisplay>("FPS").universe = universeObject;

            UIDebugComm debug = Kit.Make<UIDebugComm>("DebugComm");
            debug.universe = universeObject;
            // The debug sliders get maxima of 3 for both solar-system inputs, 4 for both sun
            // inputs and 9 for the swarm input.
            debug.InputSolarSystem1 = IndexSlider("InputSolarSystem1", debug.gameObject, 3);
            debug.InputSolarSystem2 = IndexSlider("InputSolarSystem2", debug.gameObject, 3);
            debug.InputSun1 = IndexSlider("InputSun1", debug.gameObject, 4);
            debug.InputSun2 = IndexSlider("InputSun2", debug.gameObject, 4);
            debug.InputSwarm1 = IndexSlider("InputSwarm1", debug.gameObject, 9);

            GoogleAnalyticsScript ga = Kit.Make<GoogleAnalyticsScript>("GA");
            // The analytics script and the tracker it drives sit on the same object. The Universe
            // keeps that object.
            ga.ga = ga.gameObject.AddComponent<GoogleAnalyticsV3>();
            universe.GA = ga.gameObject;

            GridOverlay grid = Kit.Make<GridOverlay>("Grid");
            grid.LineH = Kit.Make<SpriteRenderer>("LineH", grid.gameObject).gameObject;
            grid.LineV = Kit.Make<SpriteRenderer>("LineV", grid.gameObject).gameObject;
            // The horizontal and vertical grid lines are spaced 1 unit apart.
            grid.SpaceH = 1;
            grid.SpaceV = 1;

            // Small widgets (JOBS.md 27): the sun/black-hole choice and its picture.
            ToggleSunBlackHole choice = Kit.Make<ToggleSunBlackHole>("SunTypeSelector");
            choice.sun = Kit.Make<Toggle>("ToggleSun", choice.gameObject);
            choice.blackHole = Kit.Make<Toggle>("ToggleBlackHole", choice.gameObject);
            // Both toggles get a ToggleIssueHandler that references both toggles, so either
            // toggle's handler can reach the other one.
            foreach (Toggle toggle in new[] { choice.sun, choice.blackHole })
            {
                ToggleIssueHandler handler = toggle.gameObject.AddComponent<ToggleIssueHandler>();
                handler.sun = choice.sun;
                handler.blackHole = choice.blackHole;
            }
            UIisImageSun picture = Kit.Make<UIisImageSun>("SunTypeImage", choice.gameObject);
            // The picture starts on sunTextures[0], which is also Sun[0]. Sun[1] is a blank sprite
            // named "BlackHole" for the other choice.
            picture.gameObject.AddComponent<Image>().sprite = universe.sunTextures[0];
            picture.Sun = new[] { universe.sunTextures[0], Kit.Blank("BlackHole") };

            // The mode flags are set last, after every reference is in place. The game always
            // starts with intro and snapshot off, and tutorial mode follows the argument.
            universe.isIntro = false;
            universe.isSnapshot = false;
            universe.isTutorial = tutorial;
            // The tutorial object exists only in the tutorial variant. In "Game",
            // universe.Tutorial is left unset.
            if (tutorial) universe.Tutorial = TutorialSteps(universeObject);
        }

        /// <summary>The designer's snapshot scene: the snapshot layout, and a Snapshotter saving its files.</summary>
        public static void BuildSnapshot()
        {
            // Build(false) ends by clearing isSnapshot, so the flag can only be turned on after it
            // returns. The Universe is found again through its object name.
            Build(false);
            StandIn.Host.Find("Universe").GetComponent<Universe>().isSnapshot = true;
            // The Snapshotter is a root object with all three of its save options switched on.
            Snapshotter snapshotter = Kit.Make<Snapshotter>("Snapshotter");
            snapshotter.SaveSnapshot = true;
            snapshotter.SaveConstellationSnapshot = true;
            snapshotter.SaveTimeLapse = true;
        }

        /// <summary>The designer's level-builder scene: suns placed by hand and tagged 1 to 4.</summary>
        public static void BuildLevelBuilder()
        {
            GameObject universe = Kit.Make("Universe");
            // Each row is {ID, x, y}. For example, {2, -1, 2} gives a sun with LevelBuilderID 2 at
            // (-1, 2). The six rows put two suns each on IDs 1 and 3 and one each on 2 and 4. The
            // cast to int drops any fraction from the ID column.
            float[,] suns = { { 1, -3, -4 }, { 1, -1.3f, -2.6f }, { 2, -1, 2 }, { 3, 1, 4 }, { 3, 2.6f, 1.1f }, { 4, 3, 3 } };
            for (int i = 0; i < suns.GetLength(0); i++)
            {
                SunDestroyer sun = Kit.Make<SunDestroyer>("Sun", universe);
                sun.LevelBuilderID = (int)suns[i, 0];
                sun.transform.position = new Vector2(suns[i, 1], suns[i, 2]);
            }
            // The level builder is given the object that holds the six suns.
            Kit.Make<UILevelBuilder>("LevelBuilder").Universe = universe;
        }

        /// <summary>A tap on the object's collider goes to the handler's IMouseHandler.</summary>
        static void Tap(GameObject go, GameObject handler, Camera camera)
        {
            // A MouseDown component on go records the handler object and the camera used to
            // resolve the tap.
            MouseDown mouseDown = go.AddComponent<MouseDown>();
            mouseDown.handler = handler;
            mouseDown.camera = camera;
        }

        static AudioSource Audio(GameObject go, string clip)
        {
            AudioSource source = go.AddComponent<AudioSource>();
            // A null name leaves the source without a clip. Any other name gets a new clip object
            // carrying only that name.
            if (clip != null) source.clip = new AudioClip { name = clip };
            return source;
        }

        static GameObject Picture(string name, GameObject parent, bool animated = false)
        {
            // With animated set, the object also gets an Animator. Its sprite is a blank named
            // after the object, so "SunAura" shows a blank sprite named "SunAura".
            GameObject go = animated ? Kit.Animated(name, parent) : Kit.Make(name, parent);
            go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name);
            return go;
        }

        static GameObject Particles(string name, GameObject parent)
        {
            // Particle effects are plain objects holding a ParticleSystem. Callers keep the
            // object, not the component.
            return Kit.Make<ParticleSystem>(name, parent).gameObject;
        }

        /// <summary>"Sun" and "BlackHole": SunCore on the root, its parts as children.</summary>
        static GameObject SunTemplate(string name, GameObject parent, Camera camera, bool blackHole)
        {
            // The root is animated and holds both SunCore and SunDestroyer. core.sun points back
            // at the root itself.
            GameObject root = Kit.Animated(name, parent);
            SunCore core = root.AddComponent<SunCore>();
            root.AddComponent<SunDestroyer>();
            core.sun = root;
            core.IsBlackHole = blackHole;

            // The selector starts inactive, with its red and green level pictures inside it.
            core.Selector = Kit.Make("Selector", root, false);
            SelectorBack gauge = core.Selector.AddComponent<SelectorBack>();
            gauge.LevelRed = Picture("LevelRed", core.Selector);
            gauge.LevelGreen = Picture("LevelGreen", core.Selector);

            core.SunSprite = Picture("SunSprite", root, true);
            core.SunAura = Picture("SunAura", root);
            core.SunCorona = Particles("SunCorona", root);
            core.SunPulse = Picture("SunPulse", root);
            core.SunSparkles = new GameObject[3];
            // Three animated sparkles named SunSparkle1 to SunSparkle3 sit directly under the
            // root.
            for (int i = 0; i < 3; i++) core.SunSparkles[i] = Kit.Animated("SunSparkle" + (i + 1), root);

            CircleCollider2D collider = Kit.Make<CircleCollider2D>("SunCollider", root);
            collider.radius = 0.5f;
            // Only an ordinary sun routes taps on its 0.5-radius collider to the root. A black
            // hole's collider gets no MouseDown.
            if (!blackHole) Tap(collider.gameObject, root, camera);
            core.SunCollider = collider.gameObject;

            // InfoUI starts inactive. Info stays active, holding a TextMesh drawn at sorting order
            // 10.
            core.InfoUI = Kit.Make("InfoUI", root, false);
            core.Info = Kit.Make("Info", root);
            core.Info.AddComponent<TextMesh>();
            core.Info.AddComponent<MeshRenderer>();
            core.Info.AddComponent<SortingLayerExposer>().SortingOrder = 10;

            if (blackHole)
            {
                root.AddComponent<SingleGravitationalLensing>();
                core.BlackHoleDestroyEffect = Particles("BlackHoleDestroyEffect", root);
                core.BlackHoleDestroyAura1 = Particles("BlackHoleDestroyAura1", root);
                core.BlackHoleDestroyAura2 = Particles("BlackHoleDestroyAura2", root);
                // Only Aura2 starts with a particle size of 0. The destroy effect and Aura1 keep
                // their default start size.
                core.BlackHoleDestroyAura2.GetComponent<ParticleSystem>().startSize = 0;
            }
            return root;
        }

        static GameObject QuantumTemplate(GameObject parent)
        {
            // The quantum template is inactive in its own right as well as under the inactive
            // Prefabs parent. Its selector picture starts hidden.
            GameObject go = Kit.Make("Quantum", parent, false);
            Quantum quantum = go.AddComponent<Quantum>();
            go.AddComponent<SpriteRenderer>().sprite = Kit.Blank("Quantum");
            quantum.Selector = Picture("Selector", go);
            quantum.Selector.SetActive(false);
            return go;
        }

        static GameObject SparkleTemplate(GameObject parent)
        {
            GameObject go = Kit.Make("Sparkle", parent);
            go.AddComponent<SparkleRandom>();
            // The sparkle's shine is an animated picture child. The root carries only
            // SparkleRandom.
            Picture("SparkleShine", go, true);
            return go;
        }

        static GameObject EinsteinRosenTemplate(GameObject parent, Universe universe)
        {
            GameObject go = Kit.Make("EinsteinRosen", parent);
            EinsteinRosen er = go.AddComponent<EinsteinRosen>();
            er.universe = universe;
            // The two ends, er1 and er2, are built the same way in the loop. Index 0 fills the
            // fields numbered 1 and index 1 fills those numbered 2.
            GameObject[] ends = { Kit.Make("er1", go), Kit.Make("er2", go) };
            GameObject[] colliders = new GameObject[2], wormholes = new GameObject[2], coronas = new GameObject[2], blacks = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                CircleCollider2D collider = Kit.Make<CircleCollider2D>("Collider", ends[i]);
                collider.radius = 0.5f;
                colliders[i] = collider.gameObject;
                wormholes[i] = Particles("Wormhole", ends[i]);
                coronas[i] = Particles("Corona", ends[i]);
                blacks[i] = Picture("Black", ends[i]);
            }
            er.er1GameObject = ends[0]; er.er2GameObject = ends[1];
            er.Collider1 = colliders[0]; er.Collider2 = colliders[1];
            er.Wormhole1 = wormholes[0]; er.Wormhole2 = wormholes[1];
            er.Corona1 = coronas[0]; er.Corona2 = coronas[1];
            er.Black1 = blacks[0]; er.Black2 = blacks[1];
            return go;
        }

        static GameObject MagnetarTemplate(GameObject parent, Universe universe)
        {
            GameObject go = Kit.Make("Magnetar", parent);
            Magnetar magnetar = go.AddComponent<Magnetar>();
            magnetar.Universe = universe;
            magnetar.Aura2 = Picture("Aura2", go);
            magnetar.Shine = Picture("Shine", go);
            magnetar.Boom = Particles("Boom", go);
            return go;
        }

        static GameObject Bar(string name, GameObject parent)
        {
            RectTransform bar = Kit.Make<RectTransform>(name, parent);
            // Each bar is a RectTransform 1 wide and 20 high with an Image. The power panel
            // receives four of them.
            bar.sizeDelta = new Vector2(1, 20);
            bar.gameObject.AddComponent<Image>();
            return bar.gameObject;
        }

        static GameObject Panel(string name)
        {
            GameObject panel = Kit.Animated(name);
            // Each panel gets a UIPanelLose whose title is a Text child named "Title".
            panel.AddComponent<UIPanelLose>().title = Kit.Make<Text>("Title", panel);
            return panel;
        }

        /// <summary>A two-state button: "On" shown, "Off" hidden.</summary>
        static T TwoState<T>(string name) where T : UIToggleStatus
        {
            GameObject button = Kit.Make(name);
            button.AddComponent<Button>();
            // The toggle component T goes on the same object as the Button. Hiding "Off" leaves
            // "On" as the picture shown at first.
            T toggle = button.AddComponent<T>();
            toggle.On = Picture("On", button);
            toggle.Off = Picture("Off", button);
            toggle.Off.SetActive(false);
            return toggle;
        }

        static GameObject IndexSlider(string name, GameObject parent, float max)
        {
            Slider slider = Kit.Make<Slider>(name, parent);
            // Only the maximum is set. The slider keeps its other settings.
            slider.maxValue = max;
            return slider.gameObject;
        }

        /// <summary>The tutorial's 17 steps, shown in turn (steps 7, 8 and 13 wait for game events).</summary>
        static GameObject TutorialSteps(GameObject universeObject)
        {
            UITutorial tutorial = Kit.Make<UITutorial>("Tutorial");
            tutorial.Universe = universeObject;
            // Steps and Times are parallel arrays of 17, where index i belongs to "Step i+1".
            tutorial.Steps = new GameObject[17];
            tutorial.Times = new float[17];
            for (int i = 0; i < 17; i++)
            {
                // Each step starts inactive, holding a Text with the placeholder "TUTORIAL STEP
                // n".
                tutorial.Steps[i] = Kit.Make("Step" + (i + 1), tutorial.gameObject, false);
                tutorial.Steps[i].AddComponent<Text>().text = "TUTORIAL STEP " + (i + 1);
                // The first step gets 2 and every other step gets 6. For example, Times[0] = 2 and
                // Times[16] = 6.
                tutorial.Times[i] = i == 0 ? 2f : 6f;
            }
            // The Events object is an active child of the tutorial.
            tutorial.Events = Kit.Make("Events", tutorial.gameObject);
            return tutorial.gameObject;
        }
    }
}
