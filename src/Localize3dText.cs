/*
 * Sets this object's TextMesh to the localized string for key at start.
 */
using UnityEngine;

public class Localize3dText : MonoBehaviour {
	
	public string key;
	// Use this for initialization
	void Start () {
		string value = Localization.instance.Get(key);
		TextMesh tm = GetComponent<TextMesh>();
		tm.text = value;
	}
}
