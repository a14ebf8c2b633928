/*
 * Keeps a life bar turned toward the main camera each frame, and scales its child "Life" in x to
 * the Life percentage.
 */
using UnityEngine;

public class LifeIndicator : MonoBehaviour {

	Camera m_Camera;
	GameObject lifeInd;
	float size;
	float life= 100f;
	
	public float Life {
		get { return life;}
		set {
			life = value;
			UpdateLife ();
		}	
	}
	
	// Use this for initialization
	void Start () {
		m_Camera = Camera.main;
		lifeInd = transform.FindChild ("Life").gameObject;
		size = lifeInd.transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (transform.position + m_Camera.transform.rotation * Vector3.back,
	         m_Camera.transform.rotation * Vector3.up);
	
	}
	
	void UpdateLife () {
		// Life is a percentage of the width read in Start: life 50 with size 2 gives x = 1.
		float scaleX = life * size / 100;
		Vector3 theScale = lifeInd.transform.localScale;
		theScale.x = scaleX;
		lifeInd.transform.localScale = theScale;
	}
}
