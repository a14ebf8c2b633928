/*
 * Keeps static lists of TimerToHide tips and Spoilers, so they can be hidden when play starts and
 * shown again on request. Restarting empties both lists, and each tip must register again
 * afterward.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipManager 
{
	public static List<TimerToHide> timers = new List<TimerToHide>();
	public static List<Spoiler> spoilers = new List<Spoiler>();

	public static void Restarting()
	{
		timers.Clear();
		spoilers.Clear();
	}

	public static void Register(TimerToHide timer)
	{
		timers.Add(timer);
	}

	public static void RegisterSpoiler(Spoiler spoil)
	{
		spoilers.Add(spoil);
	}

	public static void GameStarted()
	{
		foreach(var timer in timers)
		{
			// Only auto-starting timers on active objects are reset here, while every spoiler is
			// hidden.
			if(timer.autoStart && timer.gameObject.active)
				timer.Reset();
		}
		foreach (var spoil in spoilers) 
			spoil.gameObject.SetActive(false);
	}

	public static void ReShowTips()
	{
		foreach(var timer in timers)
		{
			timer.gameObject.SetActive(true);
			timer.Reset();
		}
		// Each Spoil call writes its own text to the same label, so when several spoilers are
		// registered, the last one in the list is the text that shows.
		foreach (var spoil in spoilers) 
		{
			spoil.gameObject.SetActive(true);
			spoil.Spoil();
		}
	}
}
