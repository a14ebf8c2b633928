/*
 * Removes the attached game object seven seconds after Start runs.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	public void Main () {
	
	}
	
	public void Start () {
		Destroy(gameObject, 7f);
	}
	
	public void Update () {
	
	}
}
