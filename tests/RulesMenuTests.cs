// The rules the menu jobs rest on: last level reached, the tween markers, the map's turn limits.
using UnityEngine;
using Xunit;

public class RulesMenuTests : GameTest
{
	/// <summary>
	/// A level counts as open when its time label is anything but "Locked".
	/// </summary>
	static bool Open(string level) { return Text("UI Root/GreeksPanel/" + level + "/TimeLabel") != "Locked"; }

	static void ShowGreeks()
	{
		// Taps the Greek region and waits so the panel's labels are refreshed.
		Do("tap Map/Greeks", "wait 1");
	}

	[Fact]
	public void LastLevelStartsAtOneNeverLowersAndOpensLevelsUpToIt()
	{
		Load("MainMenu");
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1", "tap UI Root/PlayModes/Campaign", "wait 1");
		ShowGreeks();
		Assert.True(Open("Level1"));
		Assert.False(Open("Level2"));
		// Setting Level3 after Level5 must not lower the last level reached. Levels are open up to
		// one past it, so Level6 opens but Level7 does not.
		Preferences.SetLastLevel("Level5");
		Preferences.SetLastLevel("Level3");
		ShowGreeks();
		Assert.True(Open("Level6"));
		Assert.False(Open("Level7"));
	}

	[Fact]
	public void MarkerTweensEndAtTheirMarkersAndOnlyMoveMarkerActivates()
	{
		Load("MainMenu");
		GameObject sub = Find("UI Root/SubMenu"), greeks = Find("UI Root/GreeksPanel"), vikings = Find("UI Root/VikingsPanel");
		// The NoActivate tweens move an object without activating it. Only MoveMarker activates
		// greeks.
		TW.MoveMarkerNoActivate(sub, true).Dur(0.5f);
		TW.MoveMarker(greeks, true).Dur(0.5f);
		TW.MoveMarkerNoActivate(vikings, true);
		Do("wait 1");
		Assert.Equal(Vector3.zero, sub.transform.localPosition);
		Assert.True(greeks.activeSelf);
		Assert.Equal(new Vector3(220, 0, 0), greeks.transform.localPosition);
		Assert.False(vikings.activeSelf);
		// The inverse tween is expected to end at (0, 800, 0).
		TW.MoveMarkerInverseNoActivate(sub);
		Do("wait 1");
		Assert.Equal(new Vector3(0, 800, 0), sub.transform.localPosition);
		// With time stopped, only the tween marked NoTimeScale is expected to finish. Greeks stays
		// at (220, 0, 0).
		Time.timeScale = 0;
		TW.MoveMarkerNoActivate(sub, true).NoTimeScale().Dur(0.5f);
		TW.MoveMarkerInverseNoActivate(greeks, true).Dur(0.5f);
		Do("wait 1");
		Assert.Equal(Vector3.zero, sub.transform.localPosition);
		Assert.Equal(new Vector3(220, 0, 0), greeks.transform.localPosition);
	}

	[Fact]
	public void ArrowsTurnTheMapOneStepAtATimeWithinTheirLimits()
	{
		Load("MainMenu");
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1", "tap UI Root/PlayModes/Campaign", "wait 1");
		Transform map = Find("Map").transform;
		// Left from the start stays at the lower limit of 0.5 degrees.
		Do("tap UI Root/Arrows/Left", "wait 1");
		Assert.Equal(0.5f, map.localEulerAngles.y, 2);
		// Two taps without a wait make only one 35-degree step.
		Do("tap UI Root/Arrows/Right", "tap UI Root/Arrows/Right", "wait 1");
		Assert.Equal(35.5f, map.localEulerAngles.y, 2);
		// Three waited steps reach the upper limit of 105.5 degrees.
		Do("tap UI Root/Arrows/Right", "wait 1", "tap UI Root/Arrows/Right", "wait 1", "tap UI Root/Arrows/Right", "wait 1");
		Assert.Equal(105.5f, map.localEulerAngles.y, 2);
		Do("tap UI Root/Arrows/Left", "wait 1");
		Assert.Equal(70.5f, map.localEulerAngles.y, 2);
		Do("tap UI Root/Arrows/Left", "tap Map/Vikings", "wait 1", "tap UI Root/Arrows/Left", "wait 1");
		Assert.Equal(0.5f, map.localEulerAngles.y, 2);
	}
}
