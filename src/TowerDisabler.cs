/*
 * Toggles attacking for the base named EgyptTower: a BASE_WIN on it sets canAttack false, and a
 * BASE_LOSE sets it true again. All other bases are left alone.
 */
using UnityEngine;

public class TowerDisabler : MonoBehaviour,EventListener
{
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		switch (theEvent) {
			case EventsEnum.BASE_WIN:
				AttackableBase a = (AttackableBase)datos[0];
				if(a.name=="EgyptTower"){
					a.canAttack = false;
				}
				break;
			case EventsEnum.BASE_LOSE:
				AttackableBase b = (AttackableBase)datos[0];
				if(b.name=="EgyptTower"){
					b.canAttack = true;
				}
				break;
		}
	}
	#endregion
}
