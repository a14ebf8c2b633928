/*
 * When any building whose name begins with VikingBarraks is captured, the assigned barrack base is
 * allowed to attack.
 */
using UnityEngine;

public class Vikings_level6 : MonoBehaviour,EventListener
{
	public Base barrack;
	
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.BASE_WIN) {
			Foundation found = (Foundation)datos[0];
			if (found.name.StartsWith("VikingBarraks")) {
				barrack.canAttack = true;
			}
		}
	}
	#endregion
}
