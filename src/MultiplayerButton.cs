/*
 * On release, removes the menu music and loads the multiplayer lobby scene synchronously.
 */
using UnityEngine;

public class MultiplayerButton : MonoBehaviour {


	void OnPress (bool isDown) {
	
		if(isDown) return;

		CoverScripts.DeleteMusic ();
		Application.LoadLevel("MultiplayerLobby");
	}
}
