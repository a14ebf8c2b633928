/*
 * The first capture of the building named VikingCalvary shows the HUD's new-unit screen half a
 * second later. Later captures are ignored.
 */
using UnityEngine;
using System.Collections;

public class Viking_level3 : MonoBehaviour,EventListener
{
	bool firstCaptured = false;
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
				if (theEvent == EventsEnum.BASE_WIN && firstCaptured == false) {
						Foundation found = (Foundation)datos [0];
						if (found.name == "VikingCalvary") {
								// The flag is set before the delay, so another capture during the
								// wait can't start a second coroutine.
								firstCaptured = true;
								StartCoroutine (WaitForIt ());
						}
				}
	}
	#endregion
	
	IEnumerator WaitForIt ()
	{
		yield return new WaitForSeconds(.5f);
		PlayerController.GetHud ().ShowNewUnit ();
	}
}
