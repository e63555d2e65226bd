// The start: does the engine's part for the game's scripts. It builds the scenes the code loads by
// name, loads one, and plays it from a player's typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Numbers are parsed and formatted in the invariant culture, so "1.5" reads the same
        /// whatever the machine's locale is.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Registers a builder for each scene the game loads by name, and the designer's two.</summary>
        public static void RegisterScenes()
        {
            // The registered names must match the scene names that the game and the load command
            // pass to Host.Load.
            Host.Scene("Intro", IntroScene.Build);
            Host.Scene("Game", () => GameScene.Build(false));
            Host.Scene("Tutorial", () => GameScene.Build(true));
            Host.Scene("Snapshot", GameScene.BuildSnapshot);
            Host.Scene("LevelBuilder", GameScene.BuildLevelBuilder);
        }

        public static void Main(string[] args)
        {
            RegisterScenes();
            // The optional second argument picks the starting constellation, parsed without regard
            // to case. An unknown name throws here, before any scene loads. The first argument
            // names the scene and defaults to "Intro".
            if (args.Length > 1)
                Common.constellationToStart = (Common.Constellation)Enum.Parse(typeof(Common.Constellation), args[1], true);
            Host.Load(args.Length > 0 ? args[0] : "Intro");
            // One frame runs after the load before the first command is read.
            Host.Frame();
            string line;
            // Commands are read until end of input or "quit". Blank and "#" lines are skipped. A
            // failing command prints "! " and its message, and the next line is still read.
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                try
                {
                    Execute(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
            }
        }

        /// <summary>Carries out one command of a player; each input is followed by a frame, as on a device.</summary>
        public static void Execute(string line)
        {
            // A command with too few words throws on the missing index, and Main reports the
            // error.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w[0])
            {
                // "wait" lets Host.Run advance time itself. "state" and unknown commands also
                // return without running the frame below.
                case "wait": Host.Run(Number(w[1])); return;
                case "tap": Host.TapWorld(new Vector2(Number(w[1]), Number(w[2]))); break;
                case "press": Press(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                // The slider's value is set directly on the named object.
                case "slide": Named(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
                case "drag":
                    // The drag first moves the named RectTransform. Then any handler Kit
                    // registered under that exact name is called.
                    Named(w[1]).GetComponent<RectTransform>().anchoredPosition = new Vector2(Number(w[2]), Number(w[3]));
                    Action onDrag;
                    if (Kit.DragHandlers.TryGetValue(w[1], out onDrag)) onDrag();
                    break;
                // "touch" holds two touch points at once, and "release" clears them.
                case "touch": Host.SetTouches(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[3]), Number(w[4]))); break;
                case "release": Host.SetTouches(); break;
                case "load": Host.Load(w[1]); break;
                case "state": Console.Write(State()); return;
                default: Console.WriteLine("! unknown command " + w[0]); return;
            }
            Host.Frame();
            // A level loaded at the end of that frame gets its first frame too, as the next one on a device.
            if (Time.timeSinceLevelLoad == 0) Host.Frame();
        }

        static float Number(string s)
        {
            return float.Parse(s, Inv);
        }

        static GameObject Named(string name)
        {
            // When several objects share the name, active ones sort first. For example, a hidden
            // copy of a panel does not shadow a shown one. With no match at all, an exception is
            // thrown.
            GameObject go = Host.All.Where(o => o.name == name).OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();
            if (go == null) throw new ArgumentException("no object named " + name);
            return go;
        }

        /// <summary>A button, toggle or slider wired to that method of the named object (or of a static class);
        /// a button the game made not interactable takes no press.</summary>
        public static void Press(string objectName, string method, string argument = null)
        {
            // The argument count selects overloads: with no argument only parameterless methods
            // match, and with one argument only single-parameter methods match.
            int count = argument == null ? 0 : 1;
            Host.StartPending();
            // This uses the same name lookup as Named, but a miss is allowed here, because then
            // objectName is treated as a class name.
            GameObject go = Host.All.Where(o => o.name == objectName).OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();
            Button button = go == null ? null : go.GetComponent<Button>();
            // A button that exists but is not interactable only prints a notice. No method runs
            // and no exception is thrown.
            if (button != null && !button.interactable)
            {
                Console.WriteLine("! " + objectName + " is not interactable");
                return;
            }
            // With no object found, the candidates are the public static methods of every type in
            // Common's assembly with that simple name. Otherwise they are the public instance
            // methods of the object's own components, inactive ones included, excluding components
            // on its children.
            IEnumerable<(object target, MethodInfo m)> candidates = go == null
                ? typeof(Common).Assembly.GetTypes().Where(t => t.Name == objectName)
                    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public)).Select(m => ((object)null, m))
                : go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go)
                    .SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Select(m => ((object)c, m)));
            // The method declared deepest in the inheritance chain wins. For example, a method
            // declared on a subclass beats one on its base class. With no match, the tuple stays
            // default, so found.m is null.
            var found = candidates.Where(p => p.m.Name == method && p.m.GetParameters().Length == count)
                .OrderByDescending(p => Depth(p.m.DeclaringType)).FirstOrDefault();
            if (found.m == null) throw new ArgumentException("no method " + method + " on " + objectName);
            object[] args = null;
            if (count == 1)
            {
                Type type = found.m.GetParameters()[0].ParameterType;
                // Enum arguments are parsed without regard to case. Other types are converted in
                // the invariant culture, so "0.5" becomes the float 0.5. A failed conversion
                // throws here, outside the try, and Main reports it.
                args = new[] { type.IsEnum ? Enum.Parse(type, argument, true) : Convert.ChangeType(argument, type, Inv) };
            }
            try
            {
                // An exception thrown inside the invoked method is unwrapped and logged, so the
                // command loop carries on as if the press completed.
                found.m.Invoke(found.target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + objectName + "." + method + ": " + e.InnerException.Message);
            }
        }

        static int Depth(Type type)
        {
            // Depth counts the types from this one up to the root of its chain, with null as 0.
            // For example, a class C deriving from B, which derives from object, gives 3.
            return type == null ? 0 : 1 + Depth(type.BaseType);
        }

        /// <summary>What the screen would show, one line each.</summary>
        public static string State()
        {
            List<string> lines = new List<string>();
            // The header reports the scene name, the time since load to two decimals, and the time
            // scale.
            lines.Add(string.Format(Inv, "scene {0} time {1:0.00} timeScale {2}", Application.loadedLevelName, Time.timeSinceLevelLoad, Time.timeScale));
            Camera camera = Camera.main;
            if (camera != null)
                lines.Add(string.Format(Inv, "camera ({0:0.00}, {1:0.00}) size {2:0.00} angle {3:0.0}", camera.transform.position.x,
                    camera.transform.position.y, camera.orthographicSize, camera.transform.eulerAngles.z));
            // Only active objects whose names start with "Panel" or "Frame" are listed, each with
            // its animator state when there is one.
            foreach (GameObject go in Host.All.Where(o => o.activeInHierarchy && (o.name.StartsWith("Panel") || o.name.StartsWith("Frame"))))
            {
                Animator animator = go.GetComponent<Animator>();
                lines.Add("panel " + go.name + (animator != null && animator.state != null ? " " + animator.state : ""));
            }
            // Non-empty texts on active objects are listed, with line breaks flattened to spaces
            // so each text stays on one output line.
            foreach (Text text in Host.All.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null && !string.IsNullOrEmpty(t.text)))
                lines.Add("text " + text.gameObject.name + ": " + text.text.Replace("\n", " "));
            // Each distinct label is reported once, however many times it appears.
            foreach (string label in Host.Labels.Distinct())
                lines.Add("label " + label);
            Universe universe = Object.FindObjectOfType<Universe>();
            if (universe != null)
                foreach (SolarSystem system in universe.SolarSystems.Where(s => s != null).Select(s => s.GetComponent<SolarSystem>()))
                {
                    lines.Add("system " + system.GetID() + (system.IsPlayerOwner ? " player" : system.IsAIOwner ? " AI" : ""));
                    foreach (SunCore sun in (system.ListOfSuns ?? new List<GameObject>()).Where(s => s != null).Select(s => s.GetComponentInChildren<SunCore>()).Where(s => s != null))
                        lines.Add(string.Format(Inv, "  sun {0} ({1:0.00}, {2:0.00}) energy {3} core {4} shield {5}{6}", sun.GetID(),
                            sun.transform.position.x, sun.transform.position.y, sun.GetCoreEnergy(), sun.GetTotalQuantumsInCore(),
                            sun.GetQuantumsInShield(), sun.IsSelectorActive() ? " selected" : ""));
                    foreach (Swarm swarm in universe.GetSwarms(system))
                        lines.Add("  swarm " + swarm.GetID() + " " + swarm.GetTypeOfSwarm() + " " + swarm.GetTotalQuantums() + (swarm.GetIsSelected() ? " selected" : ""));
                }
            if (universe != null)
                foreach (SunCore hole in universe.GetBlackHoles())
                    lines.Add(string.Format(Inv, "black hole ({0:0.00}, {1:0.00}){2}", hole.transform.position.x, hole.transform.position.y, hole.BlackHoleIsActive ? " active" : ""));
            // A level counts as locked when its Lock object is itself active, whether or not its
            // panel is shown.
            string[] locked = Host.All.Select(o => o.GetComponent<Level>()).Where(l => l != null && l.Lock != null && l.Lock.activeSelf).Select(l => l.name).ToArray();
            if (locked.Length > 0) lines.Add("locked " + string.Join(" ", locked));
            // The last two lines report the play-services sign-in state, scores and achievements,
            // then the banner and interstitial ad counters.
            lines.Add("playgames " + (PlayGamesState.SignedIn ? "signed in" : "signed out") +
                " scores " + string.Join(" ", PlayGamesState.Scores.Select(p => p.Key + "=" + p.Value)) +
                " achievements " + string.Join(" ", PlayGamesState.Achievements));
            lines.Add("ads banner " + (AdState.BannerLoaded ? "loaded " : "") + (AdState.BannerVisible ? "shown" : "hidden") +
                " interstitials " + AdState.InterstitialsShown);
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }
    }
}
