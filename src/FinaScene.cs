/*
 * Runs a closing sequence: 50 seconds after start the camera fades to full black over 5 seconds,
 * Unload then shows the final text and jumps the camera, and 5 seconds later MainMenu loads.
 */
using UnityEngine;
using System.Collections;

public class FinaScene : MonoBehaviour {

    public GUIText finalText;
	
	
	void Start () {
        iTween.CameraFadeAdd();
        
        if ( Application.loadedLevelName.StartsWith( "Level" ) )
            Preferences.SetLastLevel( Application.loadedLevelName );
        
		StartCoroutine( WaitForIt() );
	}
	
	IEnumerator WaitForIt() {
		
		yield return new WaitForSeconds( 50f );
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 5, "oncomplete", "Unload", "oncompletetarget", gameObject));
	    
	}
	
    /// <summary>
    /// iTween calls this by name when the fade finishes, so renaming it breaks the chain.
    /// </summary>
    public void Unload(){
        finalText.enabled = true;
        Vector3 pos = Camera.main.transform.position;
        pos.x = -21f;
        Camera.main.animation.Stop();
        Camera.main.transform.position = pos;
        
        iTween.CameraFadeDestroy();
        
        StartCoroutine( GoAway() );
    }
    
    IEnumerator GoAway(){
        yield return new WaitForSeconds( 5f );
        Application.LoadLevel( "MainMenu" );
    }
}
