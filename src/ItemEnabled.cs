/*
 * Collects every LevelSelector below this object once, inactive ones included, and on request
 * refreshes each one's lock, time and score.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemEnabled : MonoBehaviour {

	List<LevelSelector> lss = new List<LevelSelector>();

	public void StartUp()
	{
		Component[] c = gameObject.GetComponentsInChildren(typeof(LevelSelector),true);
		foreach (Component c2 in c){
			if (c2 is LevelSelector) {
				lss.Add((LevelSelector)c2);
			}
		}

	}

	public void UpdateState()
	{
			foreach (LevelSelector levels in lss) {
				levels.Check();
			}
		
	}

}
