/*
 * Runs a series of waves in which each batch of units spawns at random points and walks to one
 * target. Each unit's agent is registered with ITDAngel for the loss check. Work steps through the
 * waves on a coroutine, pausing between batches and between waves. It then waits until ITDAngel
 * reports no live agents before sending WAVES_FINISHED.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Settings for one wave, filled in through the inspector.
/// </summary>
[System.Serializable]
public class ITDWave
{
	public GameObject prefab;
	public int maxCount;
	public float power;
	public float speedIncrease;
	public float startingDelay = 8;
	public float delayDecrease = 0.3f;
}

public class ITDSpawner : MonoBehaviour
{
	public ITDWave[] waves;
	public float waveDelay = 2;
	public Transform target;
	public Transform[] points;
	public GameObject particles;
	public Transform centralPoint;
	public AudioClip spawnClip;

	private void Start ()
	{
		StartCoroutine(Work());
	}

	private IEnumerator Work()
	{
		for (int wave = 0; wave < waves.Length; wave++) 
		{
			PlayerController.GetHud().ShowMessage("Wave " + (wave+1) + " of " + waves.Length);

			var currentWave = waves[wave];
			float delay = currentWave.startingDelay;
			// Speed starts at speedIncrease and grows before the first batch, so batch n gets
			// (n+1) times speedIncrease: with 0.5, batches get 1.0, 1.5, 2.0 and so on.
			var speed = currentWave.speedIncrease;
			// The batch number is passed as the unit count, so batch 1 spawns one unit and batch 2
			// spawns two. A wave with maxCount 4 spawns 1+2+3+4 = 10 units.
			for (int loop = 1; loop <= currentWave.maxCount; loop++) 
			{
				speed += currentWave.speedIncrease;
				Instantiate(particles, centralPoint.position, Quaternion.identity);
				DoProduce (loop, currentWave.prefab, currentWave.power, speed);
				yield return new WaitForSeconds(delay);
				// The gap shrinks by delayDecrease per batch: 8, 7.7, 7.4 and so on with the defaults.
				delay -= currentWave.delayDecrease;
			}
			// The pause comes after every wave, including the last one, before the live-agent
			// check.
			yield return new WaitForSeconds(waveDelay);
		}
		// This is polled once per frame until every registered agent has been destroyed.
		while (ITDAngel.StillRunning()) 
		{
			yield return 0;
		}
		EventManager.Notify(EventsEnum.WAVES_FINISHED);
	}

	private void DoProduce(int count, GameObject unitPrefab, float power, float speed)
	{
		int prev = 0;
		GlobalEffects.PlayClip(spawnClip);
		for (int i = 0; i < count; i ++) 
		{
			int index;
			// The integer Random.Range excludes its upper bound, so indices run from 0 to 5 and
			// points needs at least six entries. Redrawing stops two units in a row from using the
			// same point. Because prev starts at 0, a batch's first unit never uses point 0.
			do
			{
				index = Random.Range(0, 6);
			} while(index == prev);
			prev = index;

			var point = points[index];
			var clone = (GameObject)Instantiate(unitPrefab, point.position, Quaternion.identity);
			clone.transform.LookAt(target.position);
			var agent = clone.GetComponent<NavMeshAgent>();
			agent.destination = target.position;
			// The added speed stacks on top of the prefab's own agent speed.
			agent.speed += speed;
			clone.GetComponent<ITDUnit>().power = power;
			ITDAngel.Register (agent);
		}
	}
}
