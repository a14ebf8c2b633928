/*
 * Shows a tip panel that pauses the game until the player presses Fire1. Start finds the HUD's tip
 * anchor and, when text is set, registers with TipManager and hides the panel. Spoil hides the
 * menu, fills the label, stops time and disables player control. Update undoes all of that on the
 * next press and adds the paused span to the HUD's pausedTime.
 */
using UnityEngine;
using System;
public class Spoiler : MonoBehaviour
{
	private GameObject tips;
	public string text = string.Empty;
	private bool waiting;

	public void Start()
	{
		tips = PlayerController.GetHud().newUIInstance.transform.FindChild("Camera/TopAnchor").gameObject;
		// A spoiler with empty text is never registered, so TipManager won't hide or reshow it.
		if(text != string.Empty)
			Register();
	}

	public void Register ()
	{
		TipManager.RegisterSpoiler(this);
		tips.SetActiveRecursively(false);
	}

	public void Spoil()
	{
		PlayerController.GetHud().HideMenu();
		PlayerController.GetHud().startPauseTime = DateTime.Now;
		PlayerController.GetHud().newUIInstance.transform.FindChild("Camera").gameObject.active = true;
		this.tips.transform.FindChild("TipPanel/Text").GetComponent<UILabel>().text = this.text;
		this.tips.SetActiveRecursively(true);
		// With timeScale at 0, Update still runs every frame, so the click that resumes play can
		// still be read.
		Time.timeScale = 0;
		waiting = true;
		PlayerController.ToggleEnable(false);
	}

	private void Update()
	{
		if (!waiting)
			return;

		if(Input.GetButtonDown("Fire1"))
		{
			Time.timeScale = 1;
			waiting = false;
			PlayerController.GetHud().ShowMenu();
			PlayerController.ToggleEnable(true);
			this.tips.SetActiveRecursively(false);
			// The pause is measured with DateTime.Now rather than game time, which stood still
			// while timeScale was 0.
			TimeSpan inter = DateTime.Now - PlayerController.GetHud().startPauseTime;
			PlayerController.GetHud().pausedTime = PlayerController.GetHud().pausedTime.Add(inter);
		}
	}
}
