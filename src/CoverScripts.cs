/*
 * Cover-scene component that stretches its background texture over the whole screen. It keeps its
 * GameObject alive across scene loads so its audio keeps playing, then loads the main menu at
 * once. Static methods reach the stored instance to destroy it or change its volume.
 */
using UnityEngine;
using System.Collections;

public class CoverScripts : MonoBehaviour
{
	public GUITexture bg;
	static CoverScripts instance;
	void Awake(){
		Rect screenRect = new Rect (0,0,Screen.width,Screen.height);
		bg.pixelInset = screenRect;
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		audio.volume = Preferences.GetFloat("musicVolume",1);
		DontDestroyOnLoad(gameObject);
		Application.LoadLevel("MainMenu");
	}
	
	void playerAuthenticated() {
    	// The menu is loaded only while the Cover scene is still active.
    	if (Application.loadedLevelName == "Cover") {
			Application.LoadLevel("MainMenu");
		}
	}
	
	void playerFailedToAuthenticate(string error) {
	}
	
	public static void DeleteMusic(){
		// Both static helpers do nothing when no instance has woken yet or the stored one has been
		// destroyed, since Unity's null check treats destroyed objects as null.
		if(instance!=null){
		Destroy(instance.gameObject);
		}
	}
	
	public static void MusicVolume(float volume){
		if(instance!=null){
		instance.audio.volume = volume;
		}
	}
	
	IEnumerator WaitForTimeOut ()
	{
		yield return new WaitForSeconds(15);
		Application.LoadLevel("MainMenu");
	}
}
