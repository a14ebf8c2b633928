/*
 * Lets any script hide every listed panel through the static instance, which is set in Start.
 */
using UnityEngine;

public class PanelMaster : MonoBehaviour {
	
	public GameObject[] panels;
	private static PanelMaster instance;

	void Start () {
		instance = this;
	}
	
	public static void HidePanels () {
		foreach (GameObject g in instance.panels) {
			g.SetActiveRecursively(false);
		}
	}
}
