/*
 * Intro screen that shows a tap prompt after three seconds. On the first tap it hides the texts,
 * shows the logo, frees memory and starts loading Level11 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class Intro2 : MonoBehaviour
{
	public UILabel tapText;
	public UILabel text;
	public UILabel campaignText;
	public GUITexture logo;
	public Font hdFont;
	
	bool ready;
	void Start ()
	{
		StartCoroutine(WaitForIt());
	}
	
	IEnumerator WaitForIt(){
		yield return new WaitForSeconds(3);
		tapText.enabled = true;
		ready = true;
	}
	
	void Update(){
		if(!ready){
			return;
		}
		if(Input.GetButtonUp("Fire1")){
			// Disabling the component stops further Update calls, so only one tap is handled.
			enabled = false;
			System.GC.Collect();
			logo.enabled = true;
			tapText.enabled = false;
			text.enabled = false;
			campaignText.enabled = false;
			Resources.UnloadUnusedAssets();
			StartCoroutine(WaitForIt2());
		}	
	}
	
	IEnumerator WaitForIt2 ()
	{
		// Waits one frame, so the logo change takes effect before the load starts.
		yield return 0;
		Application.LoadLevelAsync("Level11");
	}
}
