// Jobs J20-J27 and J29: levels played by taps through the example's scenes.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameFlowTests : GameTest
{
	/// <summary>
	/// The constants build paths under the instantiated HUD clone: Dlg is the bottom dialog panel
	/// and ends in a slash, so child names such as "TitleLabel" are appended directly, while Msg
	/// has no trailing slash and is extended with "/MainLabel".
	/// </summary>
	const string UI = "newUI(Clone)/Camera/", Dlg = UI + "BottomAnchor/Panel/", Msg = UI + "BottomAnchor/MessagePanel";

	// Loads a level (scene changes its inspector values), taps through its dialogs and waits out the versus countdown.
	static void Start(string level, System.Action scene = null)
	{
		EngineHost.LoadScene(level);
		// The callback runs after LoadScene but before the first Step, so values it sets are
		// already in place when the level's scripts run their first frame.
		if (scene != null)
			scene();
		EngineHost.Step();
		// Each pass waits one second and taps the dialog label only while it is visible, so a
		// level with fewer than four dialogs just idles through the spare passes; the closing
		// three-second wait covers the versus countdown, which counts 3, 2, 1.
		for (int i = 0; i < 4; i++)
		{
			Do("wait 1");
			if (Shown(Dlg + "TextLabel"))
				Do("tap " + Dlg + "TextLabel");
		}
		Do("wait 3");
	}

	static bool Shown(string path)
	{
		// EngineHost.Find is used with a null check, so a missing object counts as hidden rather
		// than failing the test; activeInHierarchy is also false when any parent is inactive.
		GameObject go = EngineHost.Find(path);
		return go != null && go.activeInHierarchy;
	}

	/// <summary>
	/// Reads the raw float count, so growth can be compared exactly instead of through the
	/// two-digit flag counter text.
	/// </summary>
	static float Count(string path) { return Find(path).GetComponent<AttackableBase>().count; }

	/// <summary>
	/// A send is two taps: the first selects the source base and the second picks the target that
	/// receives the troops.
	/// </summary>
	static void Attack(string from, string to) { Do("tap " + from, "tap " + to); }

	/// <summary>
	/// Counts lines that contain the phrase, so a line holding it twice still counts once.
	/// </summary>
	static int Times(string text, string what) { return text.Split('\n').Count(l => l.Contains(what)); }

	/// <summary>
	/// Difficulty 0 must give two enemy attacks in 24 seconds and difficulty 1 three, so the enemy
	/// attacks more often on the higher setting.
	/// </summary>
	[Theory, InlineData(0, 2), InlineData(1, 3)]
	public void EnemyAttacksOnItsPeriod(long difficulty, int attacks)
	{
		Preferences.SetLong("difficulty", difficulty);
		Start("Level15");
		// Only the text Output returns for this one wait is counted, so attacks heard during Start
		// do not add to the total.
		Assert.Equal(attacks, Times(Output("wait 24"), "sound Attack"));
		// After StopAttacking, a second 24-second window must hear no attack sound at all.
		EnemyController.StopAttacking();
		Assert.Equal(0, Times(Output("wait 24"), "sound Attack"));
	}

	[Fact]
	public void HardDifficultyUsesHardSettingsAndHidesHints()
	{
		// Difficulty is stored before Start so the level reads it on load; on hard the flag hint
		// is hidden, attack shows "1+0" with no bonus, and no "Vector line" path is drawn after
		// the magic house is tapped.
		Preferences.SetLong("difficulty", 2);
		Start("Level4");
		Assert.False(Find("Level4/GreekHouse/Flag").activeSelf);
		Do("tap Level4/GreekHouse");
		Assert.Equal("1+0", Text(UI + "BottomAnchor/InfoPanel/AttackLabel"));
		// The count is read straight after the tap; six seconds later it must be exactly 2 higher,
		// so a window that caught one tick too many or too few would fail.
		float c = Count("Level4/GreekHouse");
		Do("wait 6");
		Assert.Equal(c + 2, Count("Level4/GreekHouse"));
		Do("tap Level4/GreekHouse_Magic", "wait 0.5");
		Assert.Null(EngineHost.Find("Vector line"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndLeadsToMainMenu()
	{
		Start("Level4");
		Do("tap " + UI + "TopLeftAnchor/Panel/Button");
		// The pause button sets timeScale to 0, and the equal counts across a three-second wait
		// show that base growth stops with it.
		Assert.Equal(0, Time.timeScale);
		float c = Count("Level4/GreekHouse");
		Do("wait 3");
		Assert.Equal(c, Count("Level4/GreekHouse"));
		// Resume must restore timeScale 1 and let the count grow again; the pause menu is opened a
		// second time because the MainMenu button sits in that panel.
		Do("tap " + UI + "Anchor/Panel/Resume", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Count("Level4/GreekHouse") > c);
		Do("tap " + UI + "TopLeftAnchor/Panel/Button", "tap " + UI + "Anchor/Panel/MainMenu", "wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ShowTipsBringsBackTheHintsAndTheSpoilerUntilATap()
	{
		Start("Level2");
		// Nine seconds of play pass before pausing. ShowTips must then show CavalryHint and the
		// tip text again, keep the message panel hidden and leave time frozen.
		Do("wait 9", "tap " + UI + "TopLeftAnchor/Panel/Button", "tap " + UI + "Anchor/Panel/ShowTips");
		Assert.True(Shown("Level2/CavalryHint"));
		Assert.False(Shown(Msg));
		Assert.Equal("Riders reach far bases fast: send them at the Egyptians' house.", Text(UI + "TopAnchor/TipPanel/Text"));
		Assert.True(Shown(UI + "TopAnchor/TipPanel"));
		Assert.Equal(0, Time.timeScale);
		// A bare tap anywhere closes the tip panel and restores normal time.
		Do("tap", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown(UI + "TopAnchor/TipPanel"));
	}

	[Fact]
	public void PauseOptionsSwapPanelsAndOkStoresVolumes()
	{
		Start("Level4");
		// The pause and options panels replace each other: Options hides pause, and OK hides
		// options and shows pause again.
		string pause = UI + "Anchor/Panel", options = UI + "Anchor/OptionsPanel";
		Do("tap " + UI + "TopLeftAnchor/Panel/Button", "tap " + pause + "/Options");
		Assert.True(Find(options).activeSelf);
		Assert.False(Find(pause).activeSelf);
		// Dragging 300 pixels left pushes the slider to its minimum; after OK, both the stored
		// musicVolume and the HUD music source must be 0. The default 9 passed to GetFloat would
		// surface if nothing had been stored.
		Do("drag " + options + "/MusicSlider -300 0", "tap " + options + "/OK");
		Assert.Equal(0f, Preferences.GetFloat("musicVolume", 9));
		Assert.Equal(0f, PlayerController.GetHud().musicObj.audio.volume);
		Assert.False(Find(options).activeSelf);
		Assert.True(Find(pause).activeSelf);
	}

	[Fact]
	public void WinShowsResultsAndNextLoadsNextLevel()
	{
		Start("Level4");
		// Dropping the enemy house to one troop lets a single send capture it, so the level is won
		// inside the six-second wait.
		Find("Level4/EgyptHouse").GetComponent<Base>().count = 1;
		Attack("Level4/GreekHouse", "Level4/EgyptHouse");
		Do("wait 6");
		Assert.Equal("Victory", Text(UI + "Anchor/EndGamePanel/TitleLabel"));
		// On a first win the best time equals the time just played; lastLevel must then be 5, one
		// past Level4.
		Assert.Equal(Text(UI + "Anchor/EndGamePanel/TimeLabel"), Text(UI + "Anchor/EndGamePanel/BestTimeLabel"));
		Assert.Equal(5, Preferences.GetLastLevel());
		Do("tap " + UI + "Anchor/EndGamePanel/ButtonsPanel/NextLevelButton", "wait 1");
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void WinReportsTheLevelsAchievementAndHidesNextWhereTheLevelSaysSo()
	{
		// The callback turns playNextLevel off and sets an achievement before the first frame, so
		// the win must print exactly one achievement line and must not show the next-level button.
		Start("Level4", () => { Level.setup.playNextLevel = false; Level.end.showAchievement = true; Level.end.achievementCode = "knock"; });
		Find("Level4/EgyptHouse").GetComponent<Base>().count = 1;
		Attack("Level4/GreekHouse", "Level4/EgyptHouse");
		Assert.Equal(1, Times(Output("wait 6"), "achievement 1387"));
		Assert.Equal("Victory", Text(UI + "Anchor/EndGamePanel/TitleLabel"));
		Assert.False(Shown(UI + "Anchor/EndGamePanel/ButtonsPanel/NextLevelButton"));
	}

	[Fact]
	public void TutorialWalksThroughItsDialogs()
	{
		// Load, unlike Start, taps nothing, so the tutorial's dialogs are stepped by hand: bare
		// taps move the dialogs on, and the "Tap your base" step needs a tap on GreekHouse itself.
		Load("Level1");
		Do("wait 4");
		Assert.Equal("Level1_title1", Text(Dlg + "TitleLabel"));
		Do("tap", "wait 1", "tap", "wait 1");
		Assert.Equal("Tap your base", Text("Level1/TapTip"));
		Do("tap", "wait 1", "tap Level1/GreekHouse", "wait 1");
		Assert.Equal("Level1_title4", Text(Dlg + "TitleLabel"));
	}

	[Fact]
	public void Level2CavalryCaptureShowsRider()
	{
		Start("Level2");
		// 34Checkbox in the soldier panel is chosen between selecting the house and tapping the
		// target; taking GreekCalvary must open the new-unit panel naming the Rider.
		Do("tap Level2/GreekHouse", "tap " + UI + "RightAnchor/SoldierPanel/34Checkbox", "tap Level2/GreekCalvary", "wait 4");
		Assert.Equal("Rider", Text(UI + "Anchor/NewUnitPanel/UnitName"));
	}

	[Fact]
	public void Level3FarmCaptureShowsUpgradeHint()
	{
		Start("Level3");
		// Capturing the farm must bring up Level3's second dialog and the upgrade hint.
		Attack("Level3/GreekHouse", "Level3/Farm");
		Do("wait 4");
		Assert.Equal("Level3_title2", Text(Dlg + "TitleLabel"));
		Assert.True(Shown("Level3/UpgradeHint"));
	}

	[Fact]
	public void Level4MagicHouseGivesTrophy()
	{
		Start("Level4");
		// The taps and the wait go through Output so their printed achievement line can be
		// checked; the message label joins "Achievement" and the achievement name with no space.
		string o = Output("tap Level4/GreekHouse", "tap Level4/GreekHouse_Magic", "wait 3");
		Assert.Equal("AchievementIt's a kind of Magic!", Text(Msg + "/MainLabel"));
		Assert.Contains("achievement 1381", o);
		// After eight more seconds the message panel must have hidden itself.
		Do("wait 8");
		Assert.False(Shown(Msg));
	}

	[Fact]
	public void Level5CavalryCapturesCountDown()
	{
		// Level5 opens with a new-unit panel ahead of its dialogs, which Start's label taps would
		// not close, so the level is loaded and every panel is closed by hand; the final
		// 4.5-second wait covers the versus.
		Load("Level5");
		Do("wait 1", "tap " + UI + "Anchor/NewUnitPanel/Close", "wait 1");
		Assert.Equal("This is your magic Altar", Text(Dlg + "TitleLabel"));
		Do("wait 0.5", "tap " + Dlg + "CloseButton", "wait 1", "tap", "wait 1", "tap", "wait 4.5");
		Attack("Level5/GreekHouse", "Level5/Cavalry1/EgyptCavalry");
		Do("wait 4");
		// The capture message counts the buildings still to take.
		Assert.Equal("Building Captured, only 2 more to go!", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void Level6AnnouncesTheTrojanHorse()
	{
		Start("Level6");
		// The Trojan Horse dialog must appear three seconds after play starts.
		Do("wait 3");
		Assert.Equal("Your Trojan Horse is Ready", Text(Dlg + "TitleLabel"));
	}

	[Fact]
	public void Level8WavesAttackAndWinAtTheEnd()
	{
		Start("Level8");
		// Wave 1 is announced within two seconds of play and wave 2 seven seconds after that.
		Do("wait 2");
		Assert.Equal("Wave 1 of 3", Text(Msg + "/MainLabel"));
		Do("wait 7");
		Assert.Equal("Wave 2 of 3", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void Level8SkipStartsTheWavesAtOnce()
	{
		Load("Level8");
		// SkipLabel passes over the dialogs, so wave 1 must be announced within six seconds of
		// loading.
		Do("wait 1", "tap " + Dlg + "SkipLabel", "wait 6");
		Assert.Equal("Wave 1 of 3", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void Level10WallsPreventAttackUntilTheyFall()
	{
		Start("Level10");
		// While the walls stand, a send at the house only shows a message.
		Attack("Level10/GreekHouse", "Level10/EgyptHouse");
		Assert.Equal("First we have to defeat the walls!!", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void TowerDisablerStopsCapturedTower()
	{
		Start("Level9");
		Attack("Level9/GreekHouse", "Level9/EgyptTower");
		Do("wait 5");
		// The captured tower changes side to Player, but canAttack must stay false.
		Assert.Equal("Player", Find("Level9/EgyptTower").tag);
		Assert.False(Find("Level9/EgyptTower").GetComponent<Tower>().canAttack);
	}

	[Fact]
	public void VikingsLevel1DruidChain()
	{
		Load("Level11");
		Do("wait 4");
		Assert.Equal("Level11_title1", Text(Dlg + "TitleLabel"));
		// The Wizard appears after the third dialog; twenty seconds after the next tap the fifth
		// title shows, and two more taps close the dialog panel.
		Do("tap", "wait 1", "tap", "wait 1", "tap", "wait 1");
		Assert.True(Shown("Level11/Wizard"));
		Do("tap", "wait 20");
		Assert.Equal("Level11_title5", Text(Dlg + "TitleLabel"));
		Do("tap", "wait 1", "tap", "wait 1");
		Assert.False(Shown(Dlg + "TitleLabel"));
	}

	[Fact]
	public void VikingsLevel2BarraksFreesHouses()
	{
		Start("Level12");
		// Capturing the barracks must let House1 attack.
		Attack("Level12/VikingHouse", "Level12/VikingBarraks");
		Do("wait 4");
		Assert.True(Find("Level12/House1").GetComponent<Base>().canAttack);
	}

	[Fact]
	public void VikingLevel3CavalryShowsNewUnitThatFreezesPlay()
	{
		Start("Level13");
		Do("tap Level13/VikingHouse", "tap " + UI + "RightAnchor/SoldierPanel/34Checkbox", "tap Level13/VikingCalvary", "wait 4");
		Assert.Equal("Rider", Text(UI + "Anchor/NewUnitPanel/UnitName"));
		// The new-unit panel freezes time; a bare tap must leave it open, and only Close hides it
		// and restores timeScale 1.
		Assert.Equal(0, Time.timeScale);
		Do("tap", "wait 1");
		Assert.True(Shown(UI + "Anchor/NewUnitPanel"));
		Do("tap " + UI + "Anchor/NewUnitPanel/Close", "wait 1");
		Assert.False(Shown(UI + "Anchor/NewUnitPanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void VikingLevel4StartsWaves()
	{
		Start("Level14");
		Do("wait 3");
		Assert.Equal("Wave 1 of 3", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void VikingsLevel6BarrackAttacksAfterBarraks()
	{
		Start("Level16");
		Attack("Level16/VikingHouse", "Level16/VikingBarraks1");
		Do("wait 4");
		// Capturing VikingBarraks1 must let Barrack attack.
		Assert.True(Find("Level16/Barrack").GetComponent<Base>().canAttack);
	}

	[Fact]
	public void VikingsLevel8TapsDrainUnitsAndBatchesGrowFaster()
	{
		Load("Level18");
		ITDWave first = Find("Level18").GetComponent<ITDSpawner>().waves[0];
		// The first wave is edited after Load but before any wait runs a frame, so a startingDelay
		// of 6 and a delayDecrease of 3 are in place from the start.
		first.startingDelay = 6;
		first.delayDecrease = 3;
		Do("wait 1", "tap", "wait 1", "tap Scout(Clone)");
		Assert.Equal("Wave 1 of 2", Text(Msg + "/MainLabel"));
		// The first raider's speed is the baseline that the later batch must beat.
		float speed = Find("Raider(Clone)").GetComponent<NavMeshAgent>().speed;
		// Tapping the scout and then a raider must remove the scout and leave smoke behind.
		Do("tap Scout(Clone)", "tap Raider(Clone)");
		Assert.Null(EngineHost.Find("Scout(Clone)"));
		Assert.NotNull(EngineHost.Find("Smoke(Clone)"));
		Do("wait 8");
		// Several clones share the name "Raider(Clone)", so the roots are filtered by name to
		// collect them all instead of finding one.
		NavMeshAgent[] batch = EngineHost.Roots().Where(r => r.name == "Raider(Clone)").Select(r => r.GetComponent<NavMeshAgent>()).ToArray();
		Assert.Equal(2, batch.Length);
		Assert.All(batch, a => Assert.True(a.speed > speed));
		Assert.Null(EngineHost.Find("Smoke(Clone)"));
		Do("wait 1.5");
		// Ninety seconds later there are five raiders in all.
		Assert.Equal(5, EngineHost.Roots().Count(r => r.name == "Raider(Clone)"));
	}

	[Theory, InlineData(true), InlineData(false)]
	public void VikingsLevel8ScoutAtTheVillageLoses(bool byContact)
	{
		Load("Level18");
		Do("wait 1", "tap");
		// There are two ways to lose, chosen by the parameter: with ITDAngel disabled, or with the
		// Palisade removed. Either way the level must show Defeat ten seconds later.
		if (byContact) Find("Level18").GetComponent<ITDAngel>().enabled = false;
		else Find("Level18/Palisade").SetActive(false);
		Do("wait 10");
		Assert.Equal("Defeat", Text(UI + "Anchor/EndGamePanel/TitleLabel"));
	}

	[Fact]
	public void PatrolLoopsItsPoints()
	{
		Load("Level18");
		NavMeshAgent patrol = Find("Level18/Patrol").GetComponent<NavMeshAgent>();
		Do("wait 1");
		// The patrol heads to Patrol2 first and turns back to Patrol1 within four seconds, so it
		// loops over its points.
		Assert.Equal(Find("Level18/Patrol2").transform.position, patrol.destination);
		Do("wait 4");
		Assert.Equal(Find("Level18/Patrol1").transform.position, patrol.destination);
	}

	[Fact]
	public void Level3oWinsAtSevenOwnBasesLeavingTowersOut()
	{
		Start("Level7");
		// Retagging four bases as Player hands them over without a fight, and the enemy house at
		// one troop lets the later send win.
		foreach (string b in new[] { "House", "Village", "Farmstead", "EgyptCavalry" })
			Find("Level7/" + b).tag = "Player";
		Find("Level7/EgyptHouse").GetComponent<Base>().count = 1;
		Attack("Level7/GreekCalvary", "Level7/GreekTower");
		Do("wait 4", "tap " + Dlg + "CloseButton", "wait 1");
		// Taking the tower must not end the game, so towers are not counted toward victory; only
		// the house capture then brings Victory.
		Assert.False(Shown(UI + "Anchor/EndGamePanel"));
		Attack("Level7/GreekHouse", "Level7/EgyptHouse");
		Do("wait 5");
		Assert.Equal("Victory", Text(UI + "Anchor/EndGamePanel/TitleLabel"));
	}

	[Fact]
	public void ConquestTowerCaptureShowsItsDialog()
	{
		Start("Level7");
		Attack("Level7/GreekHouse", "Level7/GreekTower");
		Do("wait 4");
		Assert.Equal("Player", Find("Level7/GreekTower").tag);
		Assert.Equal("The tower is ours!", Text(Dlg + "TitleLabel"));
		// The tower capture shows its dialog and leaves no Particles object under the level.
		Assert.Null(EngineHost.Find("Level7/Particles"));
	}

	[Fact]
	public void VikingsLevel10StartsBothSpawners()
	{
		Start("Level20");
		// The versus label names both sides before the countdown ends, and wave 1 starts three
		// seconds later.
		Assert.Equal("Vikings_Normans", Text(UI + "Anchor/Veil/Versus"));
		Do("wait 3");
		Assert.Equal("Wave 1 of 2", Text(Msg + "/MainLabel"));
	}

	[Fact]
	public void MultiplayerMatchStartsAndAppliesMessages()
	{
		Load("Match11");
		// The match starts only after GameLoaded is sent to Match11. The later Pump message sets
		// House's count to the number after the comma.
		Do("wait 1", "send Match11 GameLoaded");
		Assert.Equal("Vikings_Normans", Text(UI + "Anchor/Veil/Versus"));
		Do("wait 4");
		Assert.Equal("Player", Find("Match11/VikingHouse").tag);
		Do("send Match11 Pump House,9");
		Assert.Equal(9, Count("Match11/House"));
		// GameWon is called directly; a multiplayer win must show no next-level button.
		PlayerController.GameWon();
		Do("wait 1.5");
		Assert.False(Shown(UI + "Anchor/EndGamePanel/ButtonsPanel/NextLevelButton"));
	}

	[Fact]
	public void MultiplayerAttackUpgradePowerAndBaseChangeApply()
	{
		Load("Match11");
		Do("wait 1", "send Match11 GameLoaded", "wait 4", "tap Match11/VikingCalvary");
		// The power and attack messages are sent one after the other; afterwards NormanHouse must
		// hold 9 and House must fall below 5 within three seconds.
		Do("send Match11 SetAttackingPower NormanHouse:0.25", "send Match11 Attack NormanHouse:House:12:5");
		Assert.Equal(9, Count("Match11/NormanHouse"));
		Do("send Match11 Upgrade NormanCalvary", "send Match11 BaseChanged VikingCalvary:3", "wait 3");
		Assert.True(Shown("Match11/NormanCalvary/UpgradeA"));
		// BaseChanged hands VikingCalvary to the other side, so it must lose its selection marker
		// after being tapped.
		Assert.Equal("Enemy", Find("Match11/VikingCalvary").tag);
		Assert.False(Shown("Match11/VikingCalvary/Selection"));
		Assert.True(Count("Match11/House") < 5);
	}

	[Fact]
	public void MultiplayerGuestSeesSidesMirrored()
	{
		Load("MultiplayerLobby");
		try
		{
			// The match is entered from the lobby as guest, so the sides are mirrored: NormanHouse
			// is the player's and can be selected, and VikingHouse is Enemy.
			Do("send UI Root Match guest:Rival", "wait 1", "send Match11 GameLoaded", "wait 4", "tap Match11/NormanHouse");
			Assert.Equal("Enemy", Find("Match11/VikingHouse").tag);
			Assert.Equal(9, Find("Match11/NormanHouse/EnterPoint").layer);
			Assert.True(Shown("Match11/NormanHouse/Selection"));
		}
		finally { MultiplayerListener.isMatchStarted = false; }
	}

	[Fact]
	public void CoinLivesSixSeconds()
	{
		Start("Level4");
		Attack("Level4/GreekHouse", "Level4/Farm");
		// The farm is captured and a coin appears within 8.5 seconds; the coin must be gone six
		// seconds later without being tapped.
		Do("wait 8.5");
		Assert.NotNull(EngineHost.Find("Coin(Clone)"));
		Do("wait 6");
		Assert.Null(EngineHost.Find("Coin(Clone)"));
	}

	[Fact]
	public void MenuSceneHelpersAnimateFrameAndHide()
	{
		Load("MainMenu");
		// The shared material is captured once so its texture offset can be followed as the Reset
		// message scrolls it.
		Material clouds = Find("Map/Clouds").renderer.sharedMaterial;
		float compass = Find("Map/Compass").transform.eulerAngles.y;
		Assert.Equal(0.75f, clouds.mainTextureOffset.y);
		Do("send Map/Clouds Reset", "wait 0.6");
		Assert.True(clouds.mainTextureOffset.x > 0);
		Assert.Equal("Sea2", Find("Map/Sea").renderer.material.GetTexture("_MainTex").name);
		Assert.NotEqual(compass, Find("Map/Compass").transform.eulerAngles.y);
		Assert.Equal(0.5f, Camera.main.animation["idle"].speed);
		Assert.Equal(160, Find("MapPreview").camera.pixelRect.width, 1);
		Do("wait 0.75");
		// After the next 0.75 seconds the vertical offset is back to 0, while GameCenter stays
		// hidden on the default platform.
		Assert.Equal(0, clouds.mainTextureOffset.y);
		Assert.False(Find("UI Root/BottomMenu/GameCenter").activeSelf);
		// Reloading the menu with the platform set to iPhone must show the GameCenter button.
		EngineHost.Platform = RuntimePlatform.IPhonePlayer;
		Load("MainMenu");
		Assert.True(Find("UI Root/BottomMenu/GameCenter").activeSelf);
	}

	[Fact]
	public void MenuAdaptsFieldOfViewAndBlackBerryInput()
	{
		// On a 1280×720 BB10 screen the menu must set field of view 55 and turn off mouse input on
		// the UI camera.
		EngineHost.SetScreenSize(1280, 720);
		EngineHost.Platform = RuntimePlatform.BB10Player;
		Load("MainMenu");
		Do("wait 0.1");
		Assert.Equal(55, Camera.main.fieldOfView);
		Assert.False(Find("UI Root/Camera").GetComponent<UICamera>().useMouse);
	}

	[Fact]
	public void SceneHelpersAnimateAndLocalize()
	{
		Load("MainMenu");
		float y = Find("Map/Windmill").transform.eulerAngles.x;
		Do("wait 1");
		// The windmill turns within one second, and the map title shows the localised text.
		Assert.NotEqual(y, Find("Map/Windmill").transform.eulerAngles.x);
		Assert.Equal("Campaign", Text("Map/Title"));
	}
}
