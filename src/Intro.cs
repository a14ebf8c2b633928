/*
 * Shows the intro screen and accepts a tap only after a 3 second delay; the tap hides the texts,
 * shows the logo, frees memory and starts loading Level1 asynchronously one frame later.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
    public GameObject tapText;
    public GameObject t1;
    public GameObject t2;
    public GUITexture logo;
	public Font hdFont;
	bool ready = false;

	void Start () {
		__AspectRatio.InitResolution();
		StartCoroutine( WaitForIt() );
	}
	
	IEnumerator WaitForIt() {
		yield return new WaitForSeconds(3f);
		tapText.SetActive( true );
		ready = true;
	}
	
	void Update () {
		if( !ready ) return;
		
		if( Input.GetButtonUp( "Fire1" ) )
        {
        	// Disabling the component stops Update, so further taps cannot start a second load.
        	enabled = false;
			System.GC.Collect();
			
			logo.enabled = true;
			tapText.SetActive( false );
			t1.SetActive( false );
			t2.SetActive( false );
			
			Resources.UnloadUnusedAssets();
			
        	StartCoroutine( WaitForIt2() );
		}
	}
	
	IEnumerator WaitForIt2() {
		yield return 0;
		Application.LoadLevelAsync("Level1");
	}
}
