/*
 * Tap-defense level. At game start it spawns one unit at the spawn point, attaches the tap hint to
 * it, sends it toward the target and registers its agent with ITDAngel. Each Fire1 press raycasts
 * from the camera, and a hit on layer 11 lowers that unit's power, destroying it at zero or below.
 * The first such hit also enables this object's ITDSpawner. The game is won when the waves finish.
 */
using UnityEngine;
using System.Collections;

public class Vikings_level8 : MonoBehaviour,EventListener
{
	public GameObject unitPrefab;
	public GameObject tap;
	public TDSpawner spawner;
	public GameObject particles;
	public Transform spawnPoint;
	public Transform target;
	public GameObject smoke;
	public AudioClip popClip;
	public Transform[] points;
	bool firstClicked;
	
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
		if(DifficultyManager.difficulty == DifficultyEnum.CASUAL){
			// This local is the ITDSpawner on this GameObject, not the spawner field; its first
			// wave is capped at 15 before the first tap enables it.
			ITDSpawner spawner = GetComponent<ITDSpawner>();
			spawner.waves[0].maxCount = 15;
		}
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.GAME_STARTED) {
			Instantiate(particles,spawnPoint.position,Quaternion.identity);
			GameObject instance = Instantiate(unitPrefab,spawnPoint.position,Quaternion.identity) as GameObject;
			// Parenting makes the tap hint follow the unit as it moves.
			tap.transform.parent = instance.transform;
			Vector3 tapPoint = new Vector3(0.1904804f,1.18476f,-0.06086149f);
			tap.transform.localPosition = tapPoint;
			tap.SetActiveRecursively(true);
			
			NavMeshAgent agent = instance.GetComponent<NavMeshAgent>();
			agent.destination = target.position;
			ITDAngel.Register(agent);
			ITDAngel.Run();
		} else if (theEvent == EventsEnum.WAVES_FINISHED) {
			PlayerController.GameWon();
		}
	}
	#endregion
	
	IEnumerator WaitForIt(){
			yield return new WaitForSeconds(1);
	}
	void Update(){
		if(Input.GetButtonDown("Fire1")){
			CheckClick(Input.mousePosition);
		}
	}
	
	void CheckClick(Vector3 point){
		Ray ray =Camera.main.ScreenPointToRay(point);
		RaycastHit hit;
		
		if(Physics.Raycast(ray,out hit)){
			GameObject go = hit.collider.gameObject;
			if(go.layer == 11){
				// Spawning starts only after the first successful hit, so until then only the
				// initial unit is on the field.
				if(!firstClicked){
					firstClicked = true;
					GetComponent<ITDSpawner>().enabled = true;
				}
				
				//Take power down each tap
				ITDUnit unit = go.GetComponent<ITDUnit>();
				// Example: a unit with power 5 dies on the second Casual tap (5, 2, -1) or on the
				// fifth tap at other difficulties.
				if(DifficultyManager.difficulty == DifficultyEnum.CASUAL){
					unit.power -= 3;	
				}else{
					unit.power--;
				}
				//Shot
				GlobalEffects.PlayClip(popClip);
				if(unit.power <= 0f){
					// The agent is unregistered from ITDAngel before its object is destroyed.
					ITDAngel.Unregister(go.GetComponent<NavMeshAgent>());
					Instantiate(smoke,hit.point,Quaternion.identity);
					Destroy(hit.collider.gameObject);
				}
			}
		}
	}
}
