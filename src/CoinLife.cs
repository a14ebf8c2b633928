/*
 * Destroys its game object after life seconds, using a coroutine started on Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinLife : MonoBehaviour
{
	public float life = 6f;

	void Start()
	{
		StartCoroutine(WaitForIt());
	}

	IEnumerator WaitForIt()
	{
		yield return new WaitForSeconds(life);
		Destroy(gameObject);
	}
}
