/*
 * Sends a NavMeshAgent through the points in order, looping back to the first after the last.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour {
	public Transform[] points;
	NavMeshAgent agent;
	/// <summary>
	/// Starts at -1 so the first IncPath call selects points[0].
	/// </summary>
	int index = -1;
	
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		IncPath();
	}
	void IncPath() {
		index++;
		if (index >= points.Length) {
			index = 0;
		}
		agent.destination = points[index].position;
	}
	// Update is called once per frame
	void Update () {
		if (agent.pathPending) return;
		if (agent.pathStatus == NavMeshPathStatus.PathInvalid) return;
		float remaining = agent.remainingDistance;
		if (remaining <= 0.2f) {
			IncPath();
		}
	}
}
