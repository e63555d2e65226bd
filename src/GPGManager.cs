/*
 * Wraps Google Play Games services behind one shared instance for sign-in, achievements,
 * leaderboards and real-time multiplayer. ActivateGPG has to run first: it installs the
 * configuration, makes Play Games the backend of Unity's Social API and authenticates, then loads
 * the player's level score into PlayerPrefsManager and raises OnActivationCompleted. QuickGame and
 * InviteFriends register this object as the room listener, and its explicit interface methods turn
 * platform callbacks into C# events. GPGForWinner scales a finish time, posts achievements and
 * reports the time to the leaderboard of the played constellation.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;

/// <summary>
/// Not a MonoBehaviour, so it lives outside any scene; the platform receives it as the listener
/// when a room is created and calls the explicit interface methods below on it.
/// </summary>
public class GPGManager : RealTimeMultiplayerListener
{
    public Texture2D savedImage;
    private bool mSaving = false;

    /// <summary>
    /// Outcome of the last authentication attempt, written in the Authenticate callback of
    /// ActivateGPG and passed on to OnActivationCompleted; SignOut does not clear it.
    /// </summary>
    bool isActive;

    /// <summary>
    /// Keeps the default waiting room from opening more than once while room setup progress keeps
    /// arriving; each quick game clears it.
    /// </summary>
    bool showingWaitingRoom = false;
    /// <summary>
    /// Copied from QuickGame's argument and read by OnRoomSetupProgress. InviteFriends neither sets
    /// nor clears it, so a room created by invitation sees whatever value the last quick game left,
    /// or false if there was none; showingWaitingRoom is likewise not reset there.
    /// </summary>
    bool showDefaultWaitingUI;

    static System.Action<bool> mt;
    static System.Action<LeaderboardScoreData> mu = null;

    // Singleton management
    private static GPGManager sInstance = new GPGManager();

    #region Events

    //
    // Events delegate management
    //

    // Delegates
    public delegate void ActivationCompletedEventHandler(bool result);
    public delegate void RoomConnectedEventHandler();
    public delegate void LeftRoomEventHandler();
    public delegate void OnParticipantLeftEventHandler(Participant participant);
    public delegate void PeersConnectedEventHandler(string[] participantIds);
    public delegate void PeersDisconnectedEventHandler(string[] participantIds);
    /// <summary>
    /// Takes only the sender and payload; the listener callback's reliability flag is not passed
    /// on, so subscribers cannot tell reliable from unreliable messages.
    /// </summary>
    public delegate void RealTimeMessageReceivedEventHandler(string senderId, byte[] data);

    // Events
    public event ActivationCompletedEventHandler OnActivationCompleted;
    /// <summary>
    /// The room events below are raised from the matching listener callbacks, each after a null
    /// check, so a callback with no subscribers does nothing.
    /// </summary>
    public event RoomConnectedEventHandler OnRoomConnected;
    public event LeftRoomEventHandler OnLeftRoom;
    public event OnParticipantLeftEventHandler OnParticipantLeft;
    public event PeersConnectedEventHandler OnPeersConnected;
    public event PeersDisconnectedEventHandler OnPeersDisconnected;
    public event RealTimeMessageReceivedEventHandler OnRealTimeMessageReceived;
    #endregion

    #region Events management methods
    // RealTimeMultiplayerListener interface

    void RealTimeMultiplayerListener.OnRoomSetupProgress(float percent)
    {
        // Setup progress can be reported several times, and the percent value plays no part here;
        // only the two flags decide. With the default UI turned off nothing happens at all.
        if (showDefaultWaitingUI && !showingWaitingRoom)
        {
            showingWaitingRoom = true;
            PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
        }
    }
    /// <summary>
    /// Subscribers are notified only when the room connected; a failed room setup is not forwarded.
    /// </summary>
    void RealTimeMultiplayerListener.OnRoomConnected(bool success)
    {
        Debug.Log("SUNW GPGManager.OnRoomConnected");
        if (success && OnRoomConnected != null)
        {
            OnRoomConnected();
        }
    }
    void RealTimeMultiplayerListener.OnLeftRoom()
    {
        Debug.Log("SUNW GPGManager.OnLeftRoom");
        if (OnLeftRoom != null)
        {
            OnLeftRoom();
        }
    }
    void RealTimeMultiplayerListener.OnParticipantLeft(Participant participant)
    {
        Debug.Log("SUNW GPGManager.OnParticipantLeft");
        if (OnParticipantLeft != null)
        {
            OnParticipantLeft(participant);
        }
    }
    void RealTimeMultiplayerListener.OnPeersConnected(string[] participantIds)
    {
        Debug.Log("SUNW GPGManager.OnPeersConnected");
        if (OnPeersConnected != null)
        {
            OnPeersConnected(participantIds);
        }
    }
    void RealTimeMultiplayerListener.OnPeersDisconnected(string[] participantIds)
    {
        Debug.Log("SUNW GPGManager.OnPeersDisconnected");
        if (OnPeersDisconnected != null)
        {
            OnPeersDisconnected(participantIds);
        }
    }
    void RealTimeMultiplayerListener.OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        Debug.Log("SUNW GPGManager.OnRealTimeMessageReceived");
        if (OnRealTimeMessageReceived != null)
        {
            OnRealTimeMessageReceived(senderId, data);
        }
    }
    #endregion

    /// <summary>
    /// Returns the instance built by the static initializer. The class still has an implicit public
    /// constructor, so a separately created object would have its own events and flags; subscribe
    /// on the same object that starts the room, since it is the one passed as listener.
    /// </summary>
    public static GPGManager Instance
    {
        get { return sInstance; }
    }

    /// <summary>
    /// Passed to the client configuration in ActivateGPG as the invitation delegate. The body is
    /// empty, so invitations delivered this way, including those marked for auto-accept, lead to no
    /// action.
    /// </summary>
    public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
    {
    }

    // Is the user connected ? 
    public bool GetIsAutentichated()
    {
        // Reads the state of Unity's Social local user rather than isActive; after ActivateGPG
        // that user is the Play Games one, so the result follows the platform's current sign-in
        // state.
        return Social.localUser.authenticated;
    }

    /// <summary>
    /// User logout
    /// </summary>
    public void SignOut()
    {
        // Signs out through the Play Games platform directly; isActive keeps its last value.
        PlayGamesPlatform.Instance.SignOut();
    }

    /// <summary>
    /// Show achievements UI
    /// </summary>
    public void ShowAchievementsUI()
    {
        // Goes through Unity's Social API, which shows the Play Games screen only once ActivateGPG
        // has activated that platform; ShowLeaderboardUI below works the same way.
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Show leaderboard UI
    /// </summary>
    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Activate the platform and authenticate the user
    /// </summary>
    public void ActivateGPG()
    {
        // declare config with invitation delegate
        PlayGamesClientConfiguration cfg = new PlayGamesClientConfiguration.Builder()
                .RequireGooglePlus()
                .WithInvitationDelegate(OnInvitationReceived)
                .Build();

        // The configuration must be installed before Activate, because Activate makes this
        // configured instance the backend of Social; authentication is then started through
        // Social.localUser.
        PlayGamesPlatform.InitializeInstance(cfg);
        // Turns on the plugin's own debug logging for the rest of the session.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate ();

        // authentify user once for game session
        Social.localUser.Authenticate ((bool success) => {
                // Runs once authentication finishes, which can be after ActivateGPG has returned;
                // success is stored so that isActive reports the latest result.
                isActive = success;
            Debug.Log("SUNW GPGManager.ActivateGPG User authentication " + isActive);

                // The leaderboard load is started whether authentication succeeded or not; its
                // callback writes the stored level only when a player score comes back.
                Instance.GPGLoadLevelPassedAsync();
                // activation event
                if (OnActivationCompleted != null)
                {
                    // Raised after the leaderboard load has been started, not after it has
                    // finished, so subscribers may run before PlayerPrefsManager holds the loaded
                    // level.
                    OnActivationCompleted(isActive);
                }            
        });
    }

    // Report score to leaderboard
    public void PostReportScore(int score, string hashID)
    {   
        // The try only catches exceptions thrown while starting the request; a rejected score
        // comes back later through the callback with success false and is only logged. No
        // authentication check is made here, unlike PostAchievements.
        try
        {
            Debug.Log(String.Format("SUNW GPGManager.PostReportScore Calling ReportScore from PostReportScore {0} {1}", hashID, score));

            Social.ReportScore(score, hashID, (bool success) => {
                if (success)
                {
                    Debug.Log("SUNW GPGManager.PostReportScore success");
                }
                else
                {
                    Debug.Log("SUNW GPGManager.PostReportScore error");
                }
            });
        }
        catch(Exception ex)
        {
            // Only the message is logged and the exception is not rethrown, so callers such as
            // GPGForWinner carry on.
            Debug.Log("SUNW PostReportScore error "+ ex.Message);
        }
    }

    // Report achievement ( progress100% )
    public bool PostAchievements(string hashID)
    {
        Debug.Log("SUNW GPGManager.PostAchievements for " + hashID);

        try
        {
            // When the user is not authenticated nothing is sent but true is still returned, so
            // true only means that no exception was thrown while starting the request; the
            // callback's outcome is only logged and never reaches the caller.
            if (Social.localUser.authenticated)
            {
                // progress 100% == completed achievement
                Social.ReportProgress(hashID, 100.0f, (bool success) => {
                    if (!success)
                    {
                        Debug.Log(String.Format("SUNW GPGManager.PostAchievements Set {0} failed", hashID));
                    }
                    else
                    {
                        Debug.Log(String.Format("SUNW GPGManager.PostAchievements Set {0} done", hashID));
                    }
                });
            }
            return true;
        }
        catch(Exception ex)
        {
            Debug.Log("SUNW GPGManager.PostAchievements exception: " + ex.Message);
            // false is returned only for an exception thrown while starting the report.
            return false;
        }
    }

    //
    // GPG Multi
    //

    // player initiate invitation for opponents
    public void InviteFriends(int numberOfOpponents, int gameType)
    {
        // The opponent count is passed as both the minimum and the maximum, so the room asks for
        // exactly that many opponents, and gameType is passed as the game variant. In the default
        // unchecked context the int-to-uint casts wrap negative values, e.g. -1 becomes
        // 4294967295.
        PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen( (uint)numberOfOpponents, (uint)numberOfOpponents, (uint)gameType, this);
    }
    
    // player initiate automatched invitation
    public void QuickGame(int numberOfOpponents, int gameType, bool showDefaultWaitingUI)
    {
        Debug.Log("SUNW GPGManager.QuickGame");
        this.showDefaultWaitingUI = showDefaultWaitingUI;
        showingWaitingRoom = false;
        // Stores the waiting-UI choice and clears the shown flag before creating the room, because
        // setup progress callbacks read them.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame( (uint)numberOfOpponents, (uint)numberOfOpponents, (uint)gameType, this);
    }

    public void SendMessage(bool reliable, byte[] message)
    {
        // Sends the payload to all participants of the room currently joined; a receiving instance
        // gets it through OnRealTimeMessageReceived with the sender's participant ID.
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(reliable, message);
    }

    public void GPGForLoser(Common.Constellation level, float timer)
    {
        timer *= 1000;
    }

    public void GPGSetLevelReached(int value)
    {
        // The level reached is reported as a score to the same leaderboard ID that
        // GPGLoadLevelPassedAsync reads back, so this leaderboard carries the player's progress
        // between sessions; it goes through PostReportScore without an authentication check.
        Instance.PostReportScore(value, "LEADERBOARD_ID_MY_ACHIEVEMENTS");
    }

    public void GPGLoadLevelPassedAsync()
    {
        // Requests one entry centred on the player from the social collection over all time; only
        // the player's own score in the result is used, and it becomes the last level passed.
        PlayGamesPlatform.Instance.LoadScores("LEADERBOARD_ID_MY_ACHIEVEMENTS", LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Social, LeaderboardTimeSpan.AllTime, data =>
        {
            // Both null checks cover a failed load and a player with no score yet; in either case
            // the stored level is left as it was.
            if (data != null && data.PlayerScore != null)
            {
                // The score value is a long and is narrowed to int for storage; levels posted by
                // GPGSetLevelReached start as int, so they fit.
                PlayerPrefsManager.SetLastLevelPassed((int)data.PlayerScore.value);
            }
        });
    }

    public void GPGForWinner(Common.Constellation level, float timer)
    {
        // Scaling by 1000 gives the units of both the threshold below and the reported score: a
        // timer of 245.5 becomes 245500, which is under 300000, so the five-minute achievement is
        // posted; 300.0 becomes 300000 and is not.
        timer *= 1000;

        // The first-win achievement is posted on every call, whatever the constellation or time.
        Post_achievement_first_win();

        if(timer < 300000)
        {
            Post_achievement_five_minutes();
        }

        // Each constellation maps to a leaderboard of its own, named after it; a value with no
        // case reports no score, though the achievements above have already been posted. The (int)
        // cast truncates, so 245500.7 is reported as 245500.
        switch(level)
        {
            case Common.Constellation.CANCER:
            {
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CANCER");  
                break;
            }
            case Common.Constellation.ARIES:
            {     
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ARIES");  
                break;
            }
            case Common.Constellation.LIBRA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_LIBRA");  
                break;
            }
            case Common.Constellation.LEO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_LEO");  
                break;
            }
            case Common.Constellation.TAURUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_TAURUS");  
                break;
            }
            case Common.Constellation.GEMINI:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_GEMINI");  
                break;
            }
            case Common.Constellation.SCORPIO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SCORPIO");  
                break;
            }
            case Common.Constellation.VIRGO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_VIRGO");  
                break;
            }
            case Common.Constellation.CAPRICORN:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CAPRICORN");  
                break;
            }
            case Common.Constellation.AQUARIUS:
            {    
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_AQUARIUS");  
                break;
            }
            case Common.Constellation.PISCES:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_PISCES");  
                break;
            }
            case Common.Constellation.SAGITTARIUS:
            {    GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SAGITTARIUS");   
                break;
            }
            case Common.Constellation.ANDROMEDA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ANDROMEDA");  
                break;
            }
            case Common.Constellation.CIGNUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CIGNUS");  
                break;
            }
            case Common.Constellation.LUPUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_LUPUS");  
                break;
            }
            case Common.Constellation.CETUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CETUS");  
                break;
            }
            case Common.Constellation.CANIS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CANIS");  
                break;
            }
            case Common.Constellation.ORION:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ORION");  
                break;
            }    
            case Common.Constellation.CENTAURUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CENTAURUS");  
                break;
            }     
            case Common.Constellation.URSA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_URSA");  
                break;
            }  
            case Common.Constellation.PEGASUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_PEGASUS");  
                break;
            }   
            case Common.Constellation.DRACO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_DRACO");  
                break;
            }  
            case Common.Constellation.HERCULES:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_HERCULES");  
                break;
            }   
            case Common.Constellation.HYDRA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_HYDRA");  
                break;
            }
            case Common.Constellation.COLUMBA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_COLUMBA");  
                break;
            }
            case Common.Constellation.PHOENIX:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_PHOENIX");  
                break;
            }  
           case Common.Constellation.CAMEL:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CAMEL");  
                break;
            } 
           case Common.Constellation.GRUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_GRUS");  
                break;
            } 
           case Common.Constellation.HYDRUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_HYDRUS");  
                break;
            } 
           case Common.Constellation.COMA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_COMA");  
                break;
            } 
           case Common.Constellation.LYNX:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_LYNX");  
                break;
            } 
           case Common.Constellation.PAVO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_PAVO");  
                break;
            } 
           case Common.Constellation.VOLANS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_VOLANS");  
                break;
            } 
           case Common.Constellation.SCULPTOR:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SCULPTOR");  
                break;
            } 
           case Common.Constellation.MONOCEROS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_MONOCEROS");  
                break;
            } 
           case Common.Constellation.VULPECULA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_VULPECULA");  
                break;
            } 
            case Common.Constellation.LOCIS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_LOCIS");  
                break;
            } 
            case Common.Constellation.SPIRALIS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SPIRALIS");  
                break;
            } 
            case Common.Constellation.OCULUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_OCULUS");  
                break;
            } 
            case Common.Constellation.SUILLO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SUILLO");  
                break;
            } 
            case Common.Constellation.BOTRUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_BOTRUS");  
                break;
            } 
            case Common.Constellation.RAMUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_RAMUS");  
                break;
            } 
            case Common.Constellation.AMPHORA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_AMPHORA");  
                break;
            } 
            case Common.Constellation.ARCUM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ARCUM");  
                break;
            } 
            case Common.Constellation.AQUILA:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_AQUILA");  
                break;
            } 

            case Common.Constellation.CADUCEO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CADUCEO");  
                break;
            } 
            case Common.Constellation.FULGUR:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_FULGUR");  
                break;
            } 
            case Common.Constellation.TESTUDO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_TESTUDO");  
                break;
            } 
            case Common.Constellation.GLADIO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_GLADIO");  
                break;
            } 
            case Common.Constellation.EQUUM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_EQUUM");  
                break;
            } 
            case Common.Constellation.TRIDENTEM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_TRIDENTEM");  
                break;
            } 
            case Common.Constellation.ROSTRUM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ROSTRUM");  
                break;
            } 
            case Common.Constellation.FONS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_FONS");  
                break;
            } 
            case Common.Constellation.CATAPULTAM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_CATAPULTAM");  
                break;
            } 
            case Common.Constellation.SQUID:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_SQUID");  
                break;
            }
            case Common.Constellation.GLADIATOR:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_GLADIATOR");  
                break;
            }
            case Common.Constellation.RINOCEROTIS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_RINOCEROTIS");  
                break;
            }
            case Common.Constellation.ARATRUM:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ARATRUM");  
                break;
            }
            case Common.Constellation.ARCHIPENDOLO:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_ARCHIPENDOLO");  
                break;
            }
            case Common.Constellation.TEMPUS:
            {   
                GPGManager.Instance.PostReportScore((int)timer,"LEADERBOARD_ID_TEMPUS");  
                break;
            }
        }
    }

    /// <summary>
    /// The only achievement wrapper that returns the result of PostAchievements; the others drop
    /// it. Each wrapper reports its achievement at 100 percent through the shared instance.
    /// </summary>
    public bool Post_achievement_first_win()
    {
        return Instance.PostAchievements("ACHIEVEMENT_ID_FIRST_WIN");
    }

    public void Post_achievement_five_minutes()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_FIVE_MINUTES");
    }

    /// <summary>
    /// Like the other wrappers, it sends nothing unless the Social local user is authenticated, and
    /// the callback outcome is only logged, not returned.
    /// </summary>
    public void Post_achievement_lost_a_sun()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_LOST_A_SUN");
    }

    public void Post_achievement_max()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_MAX");
    }

    public void Post_achievement_black_hole()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_BLACK_HOLE");
    }

    public void Post_achievement_five_suns()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_FIVE_SUNS");
    }

    public void Post_achievement_zodiacus()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_ZODIACUS");
    }

    public void Post_achievement_tolemaeus()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_TOLEMAEUS");
    }

    public void Post_achievement_orbitus()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_ORBITUS");
    }

    public void Post_achievement_einsteinrosen()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_EINSTEINROSEN");
    }

    public void Post_achievement_magnetar()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_MAGNETAR");
    }

    public void Post_achievement_tutorial()
    {
        Instance.PostAchievements("ACHIEVEMENT_ID_TUTORIAL");
    }
}
