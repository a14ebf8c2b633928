/*
 * Lets two assigned houses attack. Capturing VikingBarraks enables both, and capturing either
 * house enables only that one.
 */
using UnityEngine;

public class Vikings_level2 : MonoBehaviour,EventListener
{
	public Base House1;
	public Base House2;
	
	#region EventListener implementation
	
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.BASE_WIN) {
			Foundation found = (Foundation)datos [0];
			if (found.name == "VikingBarraks") {
				House1.canAttack = true;
				House2.canAttack = true;
			} else if((found == House1 || found == House2)){
				((Base)found).canAttack = true;
			}
		}
	}
	#endregion
}
