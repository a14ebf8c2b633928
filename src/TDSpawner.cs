/*
 * Spawns waves of HitAndGo ships at one spawn point, all heading for a Foundation's entry point,
 * either as enemies or as player units. Spawning starts initialDelay seconds after GAME_STARTED or
 * a DoStart call. Each Spawn runs one wave in a coroutine, advances waveIndex after waveDelay and
 * schedules itself again. Once the waves run out it sends WAVES_FINISHED. Each wave's ships are
 * handed to a new SpawnAngel along with the target.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class TDWave
{
	public GameObject wavePrefab;
	public int minCount;
	public int maxCount;
	public GameObject particleSpawn;
	public AudioClip waveSound;
	public float power = 1;
	public float spawnDelay = 0.3f;
}

public class TDSpawner : MonoBehaviour, EventListener
{
	public TDWave[] waves;
	public float waveDelay = 60;
	public bool asEnemies = true;
	public bool announce = true;
	public float initialDelay = 2;

	public Transform spawnPoint;
	public Foundation target;
	private int waveIndex;
	private int waveCreepIndex;
	private TDWave currentWave;

	public int startAt = 0;

	void Start ()
	{
		EventManager.RegisterListener (this);
	}

	public void OnEvent (EventsEnum aEvent, params object[] data)
	{
		if (aEvent == EventsEnum.GAME_STARTED) 
		{
			Invoke ("Spawn", initialDelay); 
		}
	}

	public void DoStart()
	{
		Invoke ("Spawn", initialDelay); 
	}

	public void Spawn()
	{
		Debug.Log("Secs."+initialDelay);
		gameObject.SetActive (true);
		StartCoroutine(SpawnWave());
		Debug.Log("Secs."+initialDelay);
	}

	private IEnumerator SpawnWave()
	{
		if (waveIndex < waves.Length) 
		{
			int current = waveIndex;
			if(announce)
			{
				PlayerController.GetHud().ShowMessage("Wave " + (current + 1) + " of " + waves.Length);
			}
			
			var wave = waves[current];
			// The integer Random.Range excludes maxCount, so minCount 3 and maxCount 6 give 3, 4
			// or 5 ships. Equal values give exactly minCount.
			var spawnCount = Random.Range(wave.minCount, wave.maxCount);
			GlobalEffects.PlayClip(wave.waveSound);
			Instantiate(wave.particleSpawn, spawnPoint.position, Quaternion.identity);
			List<Transform> ships = new List<Transform>();
			var vTarget = target.enterPoint.position;
			float sd = 0;
			for (int i = 0; i < spawnCount; i++) 
			{
				var ship = (GameObject)Instantiate(wave.wavePrefab, spawnPoint.position, Quaternion.identity);
				ship.transform.LookAt(vTarget);
				ships.Add (ship.transform);
				var hNg = ship.GetComponent <HitAndGo>();
				hNg.target = target.gameObject;
				hNg.isEnemy = asEnemies;
				// Only the last ship's stoppingDistance survives the loop, and that is the value
				// SpawnAngel receives.
				sd = hNg.stoppingDistance;
				if(asEnemies)
				{
					// Registration with SpawnManager is what lets towers find the ship as a
					// target.
					SpawnManager.RegisterEnemy(hNg);
				}
				else
				{
					SpawnManager.RegisterPlayer(hNg);
				}
				hNg.power = wave.power;
				var agent = ship.GetComponent<NavMeshAgent>();
				agent.destination = vTarget;
				// Ships leave one at a time, spawnDelay apart, rather than all in the same frame.
				yield return new WaitForSeconds(wave.spawnDelay);
			}
			new SpawnAngel(ships, target, null, sd);
			// waveDelay is counted from the last ship spawned, not from the start of the wave.
			yield return new WaitForSeconds(waveDelay);
			// waveIndex only advances here, so the scheduled Spawn picks up the next wave or
			// reaches the WAVES_FINISHED branch.
			waveIndex ++;
			Invoke ("Spawn", 0);
		} 
		else
		{
			EventManager.Notify (EventsEnum.WAVES_FINISHED, null);
		}
	}
}
