using UnityEngine;

public class LevelSetup : MonoBehaviour {

	public AudioClip music;
	public bool showCoins;
	public int coinCount;
	public bool playNextLevel=true;
	public string forceNextLevel=string.Empty;

	// Use this for initialization
	void Start () {
		// Coin count and next-level settings are applied only when showCoins is set; otherwise
		// earlier values stand.
		if (showCoins){
			PlayerController.Coins = coinCount;
			HUD hud = PlayerController.GetHud ();
			hud.playNextLevel = playNextLevel;
			hud.forceNextLevel = forceNextLevel;
			hud.UpdateCoins();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
