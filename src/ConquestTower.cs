/*
 * Reacts to the capture and loss of the base named GreekTower. On capture it destroys the assigned
 * particle object and shows a congratulation dialog. On loss it shows a warning dialog. Both
 * dialogs pass -1 as their id.
 */
using UnityEngine;

public class ConquestTower : MonoBehaviour,EventListener
{
	public GameObject particles;
	
	void Awake ()
	{
		// Registering in Awake, before any Start runs, lets events raised from other scripts'
		// Start methods reach this listener.
		EventManager.RegisterListener (this);
	}
	
	#region EventListener implementation
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		switch (theEvent) {
			case EventsEnum.BASE_WIN:
				// The first event argument is cast to AttackableBase and matched by GameObject
				// name, so other bases are ignored.
				AttackableBase win = (AttackableBase)datos [0];
				if (win.name == "GreekTower") {
					Destroy(particles);
					PlayerController.GetHud().ShowDialog("The tower is ours!","Well done commander!\nFrom now on we can conquest and use the towers\nto defend our villages",false,-1);
				}
			break;
			case EventsEnum.BASE_LOSE:
				AttackableBase lose = (AttackableBase)datos [0];
				if (lose.name == "GreekTower") {
					PlayerController.GetHud().ShowDialog("The tower has fallen!","Commander, our mission can't be accomplished\nif we can't capture this tower\nOur life is at stake!",false,-1);
				}
			break;
		}
	}
	#endregion
}
