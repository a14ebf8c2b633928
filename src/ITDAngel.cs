/*
 * Watches spawned NavMeshAgents and calls GameLoss when any of them gets within 0.3 units of its
 * destination. Register adds an agent to a shared static list once its path is computed, WatchOver
 * polls that list every 0.2 seconds, and StillRunning counts the live entries. Start must run
 * before Run or Register, because both go through the static instance.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ITDAngel : MonoBehaviour
{
	private static ITDAngel instance;
	private static List<NavMeshAgent> agents = new List<NavMeshAgent>();

	void Start ()
	{
		instance = this;
	}

	public static void Run()
	{
		instance.StartCoroutine(instance.WatchOver());
	}

	public static void Register(NavMeshAgent agent)
	{
		instance.StartCoroutine(instance.WaitForIt(agent));
	}

	public static void Unregister(NavMeshAgent agent)
	{
		agents.Remove(agent);
	}

	/// <summary>
	/// Waiting out pathPending keeps an agent out of the distance check until its path has been
	/// computed.
	/// </summary>
	private IEnumerator WaitForIt(NavMeshAgent agent)
	{
		while(agent.pathPending)
		{
			yield return 0;
		}
		agents.Add(agent);
	}

	public static bool StillRunning()
	{
		var count = 0;
		// Destroyed agents stay in the list but compare equal to null under Unity's object
		// equality, so only live ones are counted.
		foreach (var agent in agents)
		{
			if(agent != null)
				count ++;
		}
		return count > 0;
	}

	private IEnumerator WatchOver ()
	{
		while(enabled)
		{
			foreach (var agent in agents)
			{
				if(agent != null && agent.remainingDistance <= 0.3f)
				{
					PlayerController.GetHud().GameLoss();
					// This break leaves only the foreach; the while loop goes on and can report
					// the loss again on a later poll.
					break;
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
}
