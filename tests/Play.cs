using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts afresh: an empty scene, no settings, nobody signed in, and the game's state
    /// that outlives a scene back at its start values; the example's scene builders registered.
    /// </summary>
    public abstract class Play
    {
        protected Play()
        {
            Host.Echo = false;
            Host.Reset();
            Random.InitState(7);
            Example.Program.RegisterScenes();
            Common.constellationToStart = Common.Constellation.ARIES;
            Common.gameToStartSinglePlayer = true;
            Common.LoadLevelMenu = false;
            Common.TapToContinueDone = false;
            Common.ignoreNextClick = false;
            Common.GameTime = 0;
        }

        /// <summary>Loads a level as its button does, and lets its first frame run.</summary>
        protected static Universe StartLevel(Common.Constellation level, string scene = "Game")
        {
            Common.constellationToStart = level;
            Host.Load(scene);
            Host.Frame();
            return Object.FindObjectOfType<Universe>();
        }

        /// <summary>The player signed in to Play Games, as the sign-in at start does.</summary>
        protected static void SignIn()
        {
            GPGManager.Instance.ActivateGPG();
        }
    }
}
