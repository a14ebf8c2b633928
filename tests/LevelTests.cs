// In-level jobs J12-J19, played on the example's levels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A level played by taps; keeps the events raised and what the host prints (sounds).
public abstract class LevelTest : GameTest, EventListener, IDisposable
{
	protected const string UI = "newUI(Clone)/Camera/";
	/// <summary>
	/// OnEvent fills this list in the order events arrive and keeps duplicates, so tests can check
	/// both that an event was raised and how often.
	/// </summary>
	protected readonly List<EventsEnum> events = new List<EventsEnum>();
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	/// <summary>
	/// xUnit creates one instance per test and disposes it afterwards, so each test gets a fresh
	/// log; Dispose puts back the console stream saved in the field.
	/// </summary>
	protected LevelTest() { Console.SetOut(log); }
	public void Dispose() { Console.SetOut(console); }
	public void OnEvent(EventsEnum e, params object[] data) { events.Add(e); }
	/// <summary>
	/// The match needs the exact record line ending in a newline, so a sound whose name only begins
	/// with the one asked for does not match.
	/// </summary>
	protected bool Heard(string sound) { return log.ToString().Contains("* sound " + sound + "\n"); }

	protected void Open(string level)
	{
		Load(level);
		// The listener is registered after Load, so events raised while the scene loads are not
		// recorded.
		EventManager.RegisterListener(this);
	}

	// Loads the level, taps through its objective dialogs and waits out the versus; quiet stops the AI.
	protected void Play(string level, int dialogs = 1, bool quiet = false)
	{
		Open(level);
		EnemyController.defeated = quiet;
		// Each objective dialog gets one second and then a bare tap; the four-second wait covers
		// the versus, and the GAME_STARTED check fails at once if the dialog count passed in is
		// wrong.
		for (int i = 0; i < dialogs; i++)
			Do("wait 1", "tap");
		Do("wait 4");
		Assert.Contains(EventsEnum.GAME_STARTED, events);
	}

	protected static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }
	/// <summary>
	/// Unlike the Shown in the game flow tests, this one has no null check on the found object.
	/// </summary>
	protected static bool Shown(string path) { return Find(path).activeInHierarchy; }
}

public class LevelTests : LevelTest
{
	[Fact]
	public void J12_ObjectivesThenVersusThenTheGameStarts()
	{
		Open("Level2");
		Do("wait 1");
		// Coins and the first objective are visible before play, while the pause button stays
		// hidden until the versus veil goes away.
		Assert.Equal("$5", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
		Assert.Equal("Level2_title1", Text(UI + "BottomAnchor/Panel/TitleLabel"));
		Assert.False(Shown(UI + "TopLeftAnchor/Panel/Button"));
		Do("tap", "wait 1");
		Assert.Equal("Level2_title2", Text(UI + "BottomAnchor/Panel/TitleLabel"));
		Do("tap", "wait 0.5");
		Assert.Equal("Greeks_Egyptians", Text(UI + "Anchor/Veil/Versus"));
		// Half a second after the last tap the veil shows 3, one second later 2, and two seconds
		// later it is gone.
		Assert.Equal("3", Text(UI + "Anchor/Veil/WaitingLabel"));
		Do("wait 1");
		Assert.Equal("2", Text(UI + "Anchor/Veil/WaitingLabel"));
		Assert.False(Shown(UI + "TopLeftAnchor/Panel/Button"));
		Do("wait 2");
		Assert.False(Shown(UI + "Anchor/Veil"));
		Assert.True(Shown(UI + "TopLeftAnchor/Panel/Button"));
		Assert.Equal("$5", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
		Assert.True(Heard("Level2Music"));
		Assert.True(EnemyController.GetInstance().enabled);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void WithoutTheVersusTheLastObjectiveStartsTheGameOnce()
	{
		Open("Level2");
		Find("Level2").GetComponent<ObjectivesShower>().showVersus = false;
		Do("wait 1", "tap", "wait 1", "tap", "wait 4");
		// With showVersus off, the last objective tap starts the game itself, and Single requires
		// GAME_STARTED exactly once.
		Assert.Single(events, e => e == EventsEnum.GAME_STARTED);
	}

	[Fact]
	public void J13_SelectSendCaptureDeselect()
	{
		Play("Level15");
		Assert.Contains("[Selection]", Output("tap Level15/VikingHouse"));
		Assert.True(Shown("Level15/VikingHouse/Selection"));
		Assert.True(Shown(UI + "BottomAnchor/InfoPanel"));
		Assert.Equal("House", Text(UI + "BottomAnchor/InfoPanel/MainLabel"));
		Do("wait 0.3");
		// Half is selected by default shortly after a base is chosen.
		Assert.True(Get<UICheckbox>(UI + "RightAnchor/SoldierPanel/HalfCheckbox").isChecked);
		int before = (int)Get<Base>("Level15/VikingHouse").count;
		Assert.Contains("Soldier(Clone) [Soldier]", Output("tap Level15/House"));
		// The base keeps before − before/2. Integer division rounds the sent half down, so with 15
		// troops 7 leave and "08" remains.
		Assert.Equal((before - before / 2).ToString("00"), Text("Level15/VikingHouse/Flag/Counter"));
		// The path line is drawn in the frame after the send, and by then the selection has been
		// cleared.
		Assert.Contains("Vector line [PlayerPath]", Output("wait 0.1"));
		Assert.False(Shown("Level15/VikingHouse/Selection"));
		string taken = Output("wait 3");
		Assert.Contains("Level15/House [VikingPlayerFlagMaterial]", taken);
		Assert.Contains("* sound BaseWon", taken);
		Assert.Equal("Player", Find("Level15/House").tag);
		Assert.Equal(9, Find("Level15/House/EnterPoint").layer);
		Assert.Contains(EventsEnum.BASE_WIN, events);
		int kept = int.Parse(Text("Level15/VikingHouse/Flag/Counter"));
		// A second tap on the selected base deselects it and closes the info panel; a tap on the
		// ground does the same, and growth must not lower the counter meanwhile.
		Do("tap Level15/VikingHouse", "tap Level15/VikingHouse");
		Assert.False(Shown("Level15/VikingHouse/Selection"));
		Assert.False(Shown(UI + "BottomAnchor/InfoPanel"));
		Do("tap Level15/VikingHouse", "tap Ground/Ground");
		Assert.False(Shown("Level15/VikingHouse/Selection"));
		Assert.True(int.Parse(Text("Level15/VikingHouse/Flag/Counter")) >= kept);
	}

	[Fact]
	public void J14_TankFromAFullTwiceUpgradedBaseThenHalfAgain()
	{
		const string horse = UI + "RightAnchor/SoldierPanel/HorseCheckbox";
		Play("Level6", quiet: true);
		Do("tap Level6/GreekHouse", "wait 0.3");
		// The horse option stays hidden until SPECIAL_UNIT_READY, which comes within five seconds
		// and raises the hero flag.
		Assert.False(Shown(horse));
		Do("tap Ground/Ground", "wait 5");
		Assert.Contains(EventsEnum.SPECIAL_UNIT_READY, events);
		Assert.True(Shown("Level6/GreekHouse/hero_flag"));
		Do("tap " + UI + "BottomAnchor/Panel/CloseButton", "wait 0.5", "tap Level6/GreekHouse", "wait 0.3");
		Assert.True(Shown(horse));
		Assert.True(Shown(UI + "RightAnchor/SoldierPanel/HeroCheckbox"));
		Do("tap " + horse, "tap Level6/EgyptHouse");
		// The horse send empties the base to "00" and sends a Tank of power 35 instead of
		// soldiers.
		Assert.Equal("00", Text("Level6/GreekHouse/Flag/Counter"));
		Assert.Equal(35f, Get<Tank>("Tank(Clone)").power);
		Assert.Null(EngineHost.Find("Soldier(Clone)"));
		Do("wait 5");
		Assert.Equal("Player", Find("Level6/EgyptHouse").tag);
		Do("tap Level6/GreekHouse", "wait 0.3");
		// After the capture, a fresh selection is back on Half and the horse option is gone again.
		Assert.True(Get<UICheckbox>(UI + "RightAnchor/SoldierPanel/HalfCheckbox").isChecked);
		Assert.False(Shown(horse));
	}

	[Fact]
	public void J15_BasesGrowByTheStoredDifficultysSettings()
	{
		Preferences.SetLong("difficulty", (long)DifficultyEnum.MEDIUM);
		Play("Level15", quiet: true);
		Base own = Get<Base>("Level15/VikingHouse"), enemy = Get<Base>("Level15/NormanHouse");
		float n = own.count;
		// Stepping frame by frame until the count changes starts the measured window right after a
		// growth tick.
		while (own.count == n)
			EngineHost.Step();
		float o = own.count, e = enemy.count;
		Do("wait 5.9");
		// 5.9 seconds later each side's base is exactly 2 higher, while the neutral House holds
		// 05.
		Assert.Equal((o + 2).ToString("00"), Text("Level15/VikingHouse/Flag/Counter"));
		Assert.Equal((e + 2).ToString("00"), Text("Level15/NormanHouse/Flag/Counter"));
		Assert.Equal("05", Text("Level15/House/Flag/Counter"));
	}

	[Fact]
	public void J16_UpgradeSpendsTroopsAndCoins()
	{
		Play("Level15", quiet: true);
		Do("tap Level15/VikingHouse", "wait 0.3");
		float before = Get<Base>("Level15/VikingHouse").count;
		Do("tap " + UI + "RightAnchor/SoldierPanel/UpgradeButton");
		// The upgrade costs 4 to 5 troops (the range allows for growth around the tap) and all
		// five coins.
		Assert.InRange(Get<Base>("Level15/VikingHouse").count, before - 5, before - 4);
		Assert.Equal("$0", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
		Assert.Contains(EventsEnum.BASE_UPGRADED, events);
		Do("wait 1", "tap Level15/VikingHouse");
		Assert.True(Shown("Level15/VikingHouse/UpgradeA"));
		Assert.False(Shown("Level15/VikingHouse/UpgradeB"));
		// The info labels show the base value plus the upgrade bonus.
		Assert.Equal("20+10", Text(UI + "BottomAnchor/InfoPanel/ArmorLabel"));
		Assert.Equal("1.5+0.5", Text(UI + "BottomAnchor/InfoPanel/AttackLabel"));
		Assert.Equal("1+0.5 max. :33", Text(UI + "BottomAnchor/InfoPanel/RateLabel"));
	}

	[Fact]
	public void J17_CapturedFarmMakesACoinToCollect()
	{
		Play("Level15", quiet: true);
		Do("tap Level15/VikingHouse", "tap Level15/Farm", "wait 3");
		Assert.Equal("Player", Find("Level15/Farm").tag);
		Assert.True(Shown("Level15/Farm/Farmer"));
		// No coin appears right at capture; the farm produces one within the next 5.5 seconds.
		Assert.Null(EngineHost.Find("Coin(Clone)"));
		Do("wait 5.5");
		Assert.Contains(EventsEnum.COIN_PRODUCED, events);
		Do("tap Coin(Clone)");
		Assert.Null(EngineHost.Find("Coin(Clone)"));
		Assert.Contains(EventsEnum.COIN_CONSUMED, events);
		// Tapping the coin collects it, raising $5 to $6.
		Assert.Equal("$6", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
	}

	[Fact]
	public void J18_TowerShootsTheWavesUnits()
	{
		// Level8 has two objective dialogs, so Play is told to tap twice.
		Play("Level8", 2);
		Do("wait 7");
		Assert.True(Heard("Building"));
		Assert.NotNull(EngineHost.Find("Splat(Clone)"));
	}

	[Fact]
	public void J18_GatesOpenForEnemiesCloseAndFallToTheTank()
	{
		Play("Level10");
		Transform door = Find("Level10/Gates/door/door_a").transform;
		Assert.Contains("door_a turns to", Output("wait 3"));
		// The gates open to between 150° and 170° for the enemy within three seconds.
		Assert.InRange(door.eulerAngles.y, 150, 170);
		Do("wait 5");
		// Adding 1 before taking the value mod 360 maps angles from 359° to 1° onto 0 to 2, so a
		// closed door that reads just under 360° still passes.
		Assert.InRange((door.eulerAngles.y + 1) % 360, 0, 2);
		Do("tap Level10/GreekHouse", "wait 0.3", "tap " + UI + "RightAnchor/SoldierPanel/HorseCheckbox", "tap Level10/Gates", "wait 4");
		// A horse send takes the gates: the door object is switched off and the flag hidden.
		Assert.False(door.gameObject.activeSelf);
		Assert.False(Shown("Level10/Gates/Flag"));
		Assert.Contains(EventsEnum.BASE_WIN, events);
		Assert.True(Heard("BaseWon"));
	}

	[Fact]
	public void J19_AltarCastsFireForTwoCoinsThenRefills()
	{
		Open("Level5");
		EnemyController.defeated = true;
		// Level5's new-unit panel and dialog are closed by hand before the two objective taps and
		// the versus wait.
		Do("wait 1", "tap " + UI + "Anchor/NewUnitPanel/Close", "wait 1.5", "tap " + UI + "BottomAnchor/Panel/CloseButton",
			"wait 1", "tap", "wait 1", "tap", "wait 4.5");
		Do("tap Level5/Altar", "wait 0.3");
		Assert.True(Get<UICheckbox>(UI + "RightAnchor/MagicPanel/PowerA").isChecked);
		Do("tap " + UI + "RightAnchor/MagicPanel/PowerA", "tap Level5/Cavalry1/EgyptCavalry", "wait 2");
		// The fire spell empties the cavalry building and costs two of the five coins.
		Assert.Equal("00", Text("Level5/Cavalry1/EgyptCavalry/Flag/Counter"));
		Assert.Equal("$3", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
		Assert.Contains(EventsEnum.MAGIC_TARGET_SELECTED, events);
		Assert.True(Heard("Fire"));
		UISlider mana = Get<UISlider>(UI + "BottomAnchor/ManaPanel/Progress");
		// Mana drops near zero, and magic is unavailable until twenty seconds refill the bar to 1.
		Assert.InRange(mana.sliderValue, 0, 0.1f);
		Assert.False(PlayerController.GetHud().isMagicAvailable);
		Do("wait 20");
		Assert.Equal(1, mana.sliderValue);
		Assert.True(PlayerController.GetHud().isMagicAvailable);
	}
}
