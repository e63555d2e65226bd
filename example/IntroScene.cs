// The engine's part of the "Intro" scene (see SCENES.md, section "Intro"): the objects built in code.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class IntroScene
    {
        /// <summary>
        /// Builds the intro scene in creation order, starting with IntroManager, whose fields
        /// receive the camera, analytics object, panels, frames and level containers. Panel roots
        /// are animated, and many begin inactive.
        /// </summary>
        public static void Build()
        {
            // IntroManager is made first so that its Start runs first: it resets the volume and hides
            // the menu, social, chapter 0 and setup panels before their children's Starts (the sound
            // button then applies the saved mute state when setup first opens).
            IntroManager intro = Kit.Make<IntroManager>("IntroManager");

            Camera camera = Kit.Make<Camera>("Main Camera");
            camera.orthographic = true;
            camera.orthographicSize = Common.ORTO_SIZE_DEFAULT;
            camera.transform.position = new Vector3(0, 0, -10);
            // IntroManager keeps the camera's object, not the Camera component.
            intro.UniverseCamera = camera.gameObject;

            GameObject ga = Kit.Make("GA");
            // The tracker is added to the same object as the analytics script. IntroManager keeps
            // that object.
            ga.AddComponent<GoogleAnalyticsScript>().ga = ga.AddComponent<GoogleAnalyticsV3>();
            intro.GA = ga;

            // Panels. The four that IntroManager.Start hides begin active; PanelSinglePlayer stays
            // active (parked in its exit state) because coming back from a level flips from it.
            intro.PanelIntro = Kit.Animated("PanelIntro");
            intro.TapText = Kit.Make<Text>("TapText", intro.PanelIntro).gameObject;
            intro.TapText.GetComponent<Text>().text = "TAP TO CONTINUE";
            intro.PanelSocial = Kit.Animated("PanelSocial");
            // Every panel made with false starts inactive: Feedback, Nebula, Christmas, the three
            // multiplayer panels, Rate and Save.
            intro.PanelFeedback = Kit.Animated("PanelFeedback", null, false);
            intro.PanelMenu = Kit.Animated("PanelMenu");
            intro.MultiPlayer = Kit.Make<Button>("ButtonMultiPlayer", intro.PanelMenu);
            intro.PanelSinglePlayer = Kit.Animated("PanelSinglePlayer");
            intro.PanelSinglePlayer.GetComponent<Animator>().Play("UIPanelExit");
            Kit.Make<Button>("ButtonTutorial", intro.PanelSinglePlayer).gameObject.AddComponent<UITutorialSelector>();
            intro.PanelViaLactea = Kit.Animated("PanelViaLactea");
            // Chapter 0's level container lives under the active Via Lactea panel. Chapter 1's
            // container lives under the inactive Nebula panel.
            intro.Chapter0LevelsContainer = Kit.Make<RectTransform>("Chapter0LevelsContainer", intro.PanelViaLactea).gameObject;
            intro.PanelNebula = Kit.Animated("PanelNebula", null, false);
            intro.Chapter1LevelsContainer = Kit.Make<RectTransform>("Chapter1LevelsContainer", intro.PanelNebula).gameObject;
            intro.PanelChristmas = Kit.Animated("PanelChristmas", null, false);
            intro.PanelMultiPlayer = Kit.Animated("PanelMultiPlayer", null, false);
            intro.PanelMultiPlayerGame = Kit.Animated("PanelMultiPlayerGame", null, false);
            intro.PanelMultiPlayerGameHourGlass = Kit.Animated("PanelMultiPlayerGameHourGlass", null, false);
            intro.PanelRate = Kit.Animated("PanelRate", null, false);
            intro.PanelSave = Kit.Animated("PanelSave", null, false);

            GameObject setup = intro.PanelSetup = Kit.Animated("PanelSetup");
            setup.AddComponent<UIPanelSetup>();
            // The signed-in frame starts inactive. The signed-out frame starts active, with a
            // login button and an hourglass that starts hidden.
            intro.FrameGPGLogged = Kit.Make<UIGPGLoggedFrame>("FrameGPGLogged", setup, false).gameObject;
            UIGPGNotLoggedFrame notLogged = Kit.Make<UIGPGNotLoggedFrame>("FrameGPGNotLogged", setup);
            notLogged.ButtonLogin = Kit.Make<Button>("ButtonLogin", notLogged.gameObject).gameObject;
            notLogged.HourGlass = Kit.Animated("HourGlass", notLogged.gameObject, false);
            intro.FrameGPGNotLogged = notLogged.gameObject;
            Kit.Make<UIGraphicsSelector>("GraphicsSelector", setup);
            Kit.Make<Text>("GraphicsLevel", setup).gameObject.AddComponent<UIGraphicsLevelSelected>();
            // The audio button shows "On" and hides "Off" at build time.
            UIToggleAudio audio = Kit.Make<Button>("ButtonAudio", setup).gameObject.AddComponent<UIToggleAudio>();
            audio.On = Kit.Make("On", audio.gameObject);
            audio.Off = Kit.Make("Off", audio.gameObject, false);

            // Level buttons.
            if (Common.IsDemoVersion())
                for (int id = -101; id >= -108; id--) LevelButton(id, intro.Chapter0LevelsContainer).isDemo = true;
            else
                for (int id = 0; id < 36; id++) LevelButton(id, intro.Chapter0LevelsContainer);
            // The demo build makes 8 chapter-0 buttons, with ids -101 down to -108. The full build
            // makes 36, with ids 0 to 35. Chapter 1 always gets 36 buttons, ids 36 to 71, and the
            // Christmas panel gets 4 gift buttons, ids -1 to -4, placed directly in the panel.
            for (int id = 36; id < 72; id++) LevelButton(id, intro.Chapter1LevelsContainer);
            for (int id = -1; id >= -4; id--) LevelButton(id, intro.PanelChristmas).isGift = true;

            // The title: particles drifting inside a letter "S" (5 x 5 units, strokes 1 unit wide).
            GameObject title = Kit.Make("Title");
            // The collider's points are local to the title, which starts at (-1.5, 1.5). The
            // outline runs 3 units wide and 5 units tall.
            title.transform.position = new Vector3(-1.5f, 1.5f, 0);
            title.AddComponent<PolygonCollider2D>().points = new[] {
                new Vector2(0, 0), new Vector2(3, 0), new Vector2(3, 3), new Vector2(1, 3), new Vector2(1, 4), new Vector2(3, 4),
                new Vector2(3, 5), new Vector2(0, 5), new Vector2(0, 2), new Vector2(2, 2), new Vector2(2, 1), new Vector2(0, 1) };
            GameObject letter = Kit.Make<LetterBounder>("Letter", title).gameObject;
            letter.transform.localPosition = Vector3.zero;
            // Each spot lies inside one stroke of the outline. For example, (2.3, 1.5) sits in the
            // right-hand stroke between x = 2 and 3, and (0.3, 3.5) sits in the left-hand stroke
            // between x = 0 and 1.
            Vector2[] spots = { new Vector2(0.5f, 0.5f), new Vector2(1.5f, 0.5f), new Vector2(2.3f, 1.5f),
                new Vector2(1.2f, 2.5f), new Vector2(0.3f, 3.5f), new Vector2(1.5f, 4.5f) };
            foreach (Vector2 spot in spots)
            {
                QuantumIntro quantum = Kit.Make<QuantumIntro>("QuantumIntro", letter);
                quantum.transform.localPosition = spot;
                quantum.gameObject.AddComponent<SpriteRenderer>().sprite = Kit.Blank("quantum");
            }

            // Three root sparkles are placed at (0, 0, 1), each with an animated "Shine" child
            // holding a blank sprite.
            for (int i = 0; i < 3; i++)
            {
                GameObject sparkle = Kit.Make<SparkleRandom>("Sparkle").gameObject;
                sparkle.transform.position = new Vector3(0, 0, 1);
                Kit.Animated("Shine", sparkle).AddComponent<SpriteRenderer>().sprite = Kit.Blank("sparkle");
            }
        }

        // A level button named after its constellation: Button, Level, a title, a picture and a lock.
        static Level LevelButton(int id, GameObject parent)
        {
            // The name comes from casting the id to Common.Constellation. An id with no matching
            // member becomes its number as text. The same name is used for the object, the title
            // text and the picture's sprite.
            string name = ((Common.Constellation)id).ToString();
            GameObject button = Kit.Make(name, parent);
            button.AddComponent<Button>();
            Level level = button.AddComponent<Level>();
            level.levelID = id;
            level.Title = Kit.Make<Text>("LevelTitle", button).gameObject;
            level.Title.GetComponent<Text>().text = name;
            level.Costellation = Kit.Make<Image>("Costellation", button);
            level.Costellation.sprite = Kit.Blank(name);
            level.Lock = Kit.Animated("Lock", button, false); // set by Level.UpdateLock when its panel shows
            return level;
        }
    }
}
