/*
 * Wraps Unity PlayerPrefs in typed static getters and setters for settings, counters, level
 * progress and Google Play Games sign-in state. Booleans are stored as 1 or 0 and read back as
 * true only for 1, so an absent key reads as false. The progress setters keep only the highest
 * value seen, and the main-level setter also reports progress through GPGManager. Getters cap
 * stored progress at fixed maxima and map unknown graphics values to AUTO.
 */
using UnityEngine;

static class PlayerPrefsManager {

    /// @brief Rest all player prefs
    public static void DeletePlayerPrefs ()  {
       // Removes every stored key, including keys this class never writes.
       PlayerPrefs.DeleteAll ();
    }

    public static void SetSaveOff (bool value){
	    PlayerPrefs.SetInt ("SaveOff", value ? 1 : 0);
    }
   
    public static bool GetSaveOff () {
      return (PlayerPrefs.GetInt ("SaveOff") == 1);
    }

    public static void SetSaveCounter (int value){
	    PlayerPrefs.SetInt ("SaveCounter", value);
    }
   
    public static int GetSaveCounter () {
	return PlayerPrefs.GetInt ("SaveCounter");   
    }   

	public static void SetRateOff (bool value){
		PlayerPrefs.SetInt ("RateOff", value ? 1 : 0);
	}
	
	public static bool GetRateOff () {
		return (PlayerPrefs.GetInt ("RateOff") == 1);
	}
	
	public static void SetRateCounter (int value){
		PlayerPrefs.SetInt ("RateCounter", value);
	}
	
	public static int GetRateCounter () {
		return PlayerPrefs.GetInt ("RateCounter");   
	}   

	public static void SetMute (bool value){
        PlayerPrefs.SetInt("Mute", value ? 1 : 0);
    }
   
    public static bool GetMute () {
      return (PlayerPrefs.GetInt ("Mute") == 1);
    }    

    public static void SetPinPowerFrame (bool value){
        PlayerPrefs.SetInt("PinPowerFrame", value ? 1 : 0);
    }
   
    public static bool GetPinPowerFrame () {
      return (PlayerPrefs.GetInt ("PinPowerFrame") == 1);
    }

    public static void SetGraphicsLevel (Common.GraphicsLevel level){
        PlayerPrefs.SetInt ("GraphicsLevel", (int)level);
    }
       
    public static Common.GraphicsLevel GetGraphicsLevel ()  {
        // A missing key reads as 0, which the switch maps to HIGH.
        int level = PlayerPrefs.GetInt ("GraphicsLevel");
      
		  switch (level) {
		  		 case 0:
						return Common.GraphicsLevel.HIGH;
		         case 1:
						return Common.GraphicsLevel.MEDIUM;
				 case 2:
						return Common.GraphicsLevel.LOW;
				 case 3:
						return Common.GraphicsLevel.AUTO;
				 // Any stored value outside 0 to 3 falls back to AUTO.
				 default:
						return Common.GraphicsLevel.AUTO;
				 }
    }

    /// <summary>
    /// Read-modify-write on the key "Multiplier" plus the constellation name; because an unset
    /// multiplier reads as 1, the first call stores 2.
    /// </summary>
    public static void IncreaseDifficultMultiplier (Common.Constellation level){
	     string stringLevel = "Multiplier" + level.ToString();
		 int value = GetDifficultMultiplier (level) + 1;
	     PlayerPrefs.SetInt (stringLevel, value);      
    }

    public static int GetDifficultMultiplier (Common.Constellation level){
	     string stringLevel = "Multiplier" + level.ToString();
		 return PlayerPrefs.GetInt (stringLevel, 1);
    }    
 	
    public static void SetLastLevelPassed (int value){
	     // Keeps the maximum: storing 5 after 8 leaves 8. The comparison uses the capped getter,
	     // so it sees at most 71.
	     PlayerPrefs.SetInt ("LastLevelPassed", GetLastLevelPassed () < value ? value : GetLastLevelPassed ());
	     // The achievement checks use the value passed in, not the stored maximum, so a replay of
	     // an old level can still post. The thresholds are cumulative; e.g. 40 posts the first
	     // three.
	     if (value >= 11){
		 		GPGManager.Instance.Post_achievement_zodiacus ();
		 }
	     if (value >= 23){
		 		GPGManager.Instance.Post_achievement_tolemaeus ();
		 }
	     if (value >= 35){
		 		GPGManager.Instance.Post_achievement_orbitus ();
		 }
	     if (value >= 47){
		 		GPGManager.Instance.Post_achievement_einsteinrosen ();
		 }
	     if (value >= 59){
		 		GPGManager.Instance.Post_achievement_magnetar ();
		 }
	    // Reported with the passed value, even when it is below the stored one.
	    GPGManager.Instance.GPGSetLevelReached (value);
    }   

    public static int GetLastLevelPassed (){
	   int ret = PlayerPrefs.GetInt ("LastLevelPassed");
       // Caps reads at 71; any larger stored value is returned as 71.
       return ret > 71 ? 71 : ret;
    }

    public static void SetLastLevelPassedChristmas (int value){
	    PlayerPrefs.SetInt ("LastLevelPassedChristmas", GetLastLevelPassedChristmas () < value ? value : GetLastLevelPassedChristmas ());
    }   

    public static int GetLastLevelPassedChristmas (){
	   // Abs turns a negative stored value positive before the cap of 3, and every read is logged.
	   int ret = Mathf.Abs (PlayerPrefs.GetInt ("LastLevelPassedChristmas"));
	   Debug.Log ("SUNW christmas level " + ret);
       return ret > 3 ? 3 : ret;
    }
    
    public static void SetIsGPGSigned (bool value){
		// The try only guards the write and logs any exception instead of letting it propagate.
		try {
			if (value){
				PlayerPrefs.SetInt ("isGPGSigned", 1);
			} else {
				PlayerPrefs.SetInt ("isGPGSigned", 0);
			}			
		} catch (System.Exception e){
			Debug.Log ("GPG exception on SetIsGPGSigned: " + e);
		}
	}
   
    public static bool GetIsGPGSigned (){
		return PlayerPrefs.GetInt ("isGPGSigned", 0) == 1;
    }
 	
    public static void SetGPGExit (bool value){
		try {
			if (value){
				PlayerPrefs.SetInt ("isGPGExit", 1);
			} else {
				PlayerPrefs.SetInt ("isGPGExit", 0);
			}			
		} catch (System.Exception e){
			Debug.Log ("GPG exception on SetIsGPGSigned: " + e);
		}
	}
	
    public static bool GetGPGExit (){
		return PlayerPrefs.GetInt ("isGPGExit", 0) == 1;
    }        
}
