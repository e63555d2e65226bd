#if DEMO
using System.Linq;
using Example;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Job 22, the demo build (dotnet test tests/Tests.csproj -p:Demo=true).</summary>
    public class DemoBuildTests : Play
    {
        [Fact]
        public void DemoLevelsAreOpenNoProgressIsSavedAndPlayGamesIsNeverCalled()
        {
            Host.Load("Intro");
            Host.Frame();
            Program.Execute("press IntroManager ShowMenu");
            Assert.Equal("UIPanelEntrance", IntroTests.Panel("PanelMenu"));
            Program.Execute("press IntroManager ShowSinglePlayerDemo");
            Assert.Equal("UIPanelEntrance", IntroTests.Panel("PanelViaLactea"));
            Level[] levels = Host.Find("Chapter0LevelsContainer").GetComponentsInChildren<Level>();
            Assert.Equal(8, levels.Length);
            Assert.All(levels, l => Assert.False(IntroTests.Locked(l.name)));

            Program.Execute("press SIMPLEX SinglePlayerStart");
            Program.Execute("press PanelMenu WinDebug");
            Host.Run(1.5f);
            Assert.Equal("UIPanelPinnedEntrance", IntroTests.Panel("PanelWin"));
            Program.Execute("press PanelWin Exit");
            Host.Frame();
            Assert.Equal("UIPanelEntrance", IntroTests.Panel("PanelViaLactea"));

            Assert.False(PlayerPrefs.HasKey("LastLevelPassed"));
            Assert.False(PlayGamesState.SignedIn);
            Assert.DoesNotContain(Host.Log, l => l.Contains("GPG"));
        }
    }
}
#endif
