using UnityEngine;

/// <summary>
/// The sound and music volumes, from 0 to 1, kept in the player's prefs.
/// </summary>
public static class SoundManager {
	public static float AudioVolume{
		get{return PlayerPrefs.GetFloat("AudioVolume", 1f);}
		set{PlayerPrefs.SetFloat("AudioVolume", Mathf.Clamp01(value));}
	}

	public static float MusicVolume{
		get{return PlayerPrefs.GetFloat("MusicVolume", 1f);}
		set{PlayerPrefs.SetFloat("MusicVolume", Mathf.Clamp01(value));}
	}
}
