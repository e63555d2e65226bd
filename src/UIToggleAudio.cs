using UnityEngine;

public class UIToggleAudio : UIToggleStatus {

    /// <summary>
    /// Saved when muting but never read back; unmuting always restores full volume.
    /// </summary>
    float lastVolume;

	// Use this for initialization
	void Start () {
        // Toggling once here applies the saved mute state to both the icon and the listener, which
        // start in step: the icon shows sound on, and the volume kept from the last scene is reset.
        AudioListener.volume = 1f;
        if (PlayerPrefsManager.GetMute())
        {
            Toggle();
        }
    }

    new public void Toggle()
    {
        base.Toggle();

        // Decides from the listener volume, not the icon, so the two must start in step.
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1f;
            PlayerPrefsManager.SetMute(false);
        }
        else
        {
            lastVolume = AudioListener.volume;
            AudioListener.volume = 0f;
            PlayerPrefsManager.SetMute(true);
        }
    }
}
