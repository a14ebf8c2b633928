/*
 * Plays game-wide sound effects and music through the AudioSource of the instance set in Awake.
 * Each method first applies the saved fxVolume. One-shot effects can overlap, while PlayMusic
 * replaces the source's clip.
 */
using UnityEngine;

public class GlobalEffects : MonoBehaviour {
	public AudioClip baseWon;
	public AudioClip baseLost;
	public AudioClip forbidden;
	public AudioClip message;
	public AudioClip trophy;
	static GlobalEffects instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Every static call here depends on Awake having run first, since instance is null until then.
	/// </summary>
	public static void PlayBaseWon(){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(instance.baseWon);
	}

	public static void PlayBaseLost(){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(instance.baseLost);
	}

	public static void PlayForbidden(){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(instance.forbidden);
	}

	public static void PlayMessage(){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(instance.message);
	}

	public static void PlayTrophy(){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(instance.trophy);
	}

	public static void PlayClip(AudioClip clip){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.PlayOneShot(clip);
	}
	public static void PlayMusic(AudioClip clip){
		instance.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		instance.audio.clip = clip;
		// Play restarts the source with the new clip, stopping whatever clip it was playing.
		instance.audio.Play();
	}
}
