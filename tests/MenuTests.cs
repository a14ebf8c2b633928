// Jobs J1-J11 and J28: the menus, played by taps from the example's scenes.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static void At(string path, Vector3 v)
	{
		Vector3 p = Find(path).transform.localPosition;
		// Positions must match within 0.01, and a failure message reports the actual position.
		Assert.True((p - v).magnitude < 0.01f, path + " at " + p + ", not " + v);
	}

	static bool Active(string path) { return Find(path).activeInHierarchy; }

	static string[] Records(string output)
	{
		// Keeps only lines starting with "* " and strips that prefix, so a record like "* sound X"
		// is compared as "sound X".
		return output.Split('\n').Where(l => l.StartsWith("* ")).Select(l => l.Substring(2).Trim()).ToArray();
	}

	static void OpenCampaign()
	{
		Load("MainMenu");
		// The three-second wait lets the menus finish sliding in before Play is tapped.
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1", "tap UI Root/PlayModes/Campaign", "wait 1");
	}

	[Fact]
	public void J1_CoverKeepsMusicAtStoredVolumeAndOpensMainMenu()
	{
		// The volume is stored before Cover loads; the background must fill the 1280×800 screen,
		// and a single Step moves on to MainMenu while CoverMusic keeps the stored volume.
		Preferences.SetFloat("musicVolume", 0.4f);
		EngineHost.SetScreenSize(1280, 800);
		EngineHost.LoadScene("Cover");
		Assert.Equal(new Rect(0, 0, 1280, 800), Find("Background").GetComponent<GUITexture>().pixelInset);
		EngineHost.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0.4f, Find("CoverMusic").audio.volume);
		Assert.Contains("sound MenuMusic", EngineHost.TakeRecords());
	}

	[Fact]
	public void J2_MainMenuFadesInPlaysMusicAndSlidesMenusIn()
	{
		Preferences.SetFloat("musicVolume", 0.7f);
		Load("MainMenu");
		// The camera fade starts almost opaque and is clear after three seconds, by which time the
		// menus sit at their final positions.
		Assert.True(iTween.cameraFadeAlpha > 0.9f);
		Assert.Contains("sound MenuMusic", EngineHost.TakeRecords());
		Assert.Equal(0.7f, Find("Music").audio.volume);
		Do("wait 3");
		Assert.Equal(0f, iTween.cameraFadeAlpha);
		At("UI Root/LeftMenu", new Vector3(-400, 0, 0));
		At("UI Root/BottomMenu", new Vector3(0, -340, 0));
		At("UI Root/RateMenu", new Vector3(420, -260, 0));
	}

	[Fact]
	public void J3_PlaySlidesPlayModesInAndBackOut()
	{
		Load("MainMenu");
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1");
		// Play slides SubMenu and PlayModes in; Back slides them out to their off-screen
		// positions.
		At("UI Root/SubMenu", Vector3.zero);
		At("UI Root/PlayModes", new Vector3(-150, -200, 0));
		Do("tap UI Root/SubMenu/Back", "wait 1");
		At("UI Root/SubMenu", new Vector3(0, 800, 0));
		At("UI Root/PlayModes", new Vector3(-800, -200, 0));
	}

	[Fact]
	public void J4_CampaignMapTurnsToCivilisationOpensPanelAndBackReturns()
	{
		// With last level Level12, Level13 is open with time 00:00 while Level14 is locked.
		Preferences.SetLastLevel("Level12");
		OpenCampaign();
		Assert.True(Find("Main Camera/SecondCamera").GetComponent<Camera>().enabled);
		Assert.True(Find("Main Camera").GetComponent<BlurEffect>().enabled);
		At("Main Camera", new Vector3(0, 2, -11));
		At("UI Root/LeftMenu", new Vector3(-800, 0, 0));
		At("UI Root/Arrows", Vector3.zero);
		At("Map", Vector3.zero);
		Do("tap Map/Vikings", "wait 1");
		// The map turns to 35.5° for the Vikings, compared to two decimal places.
		Assert.Equal(35.5f, Find("Map").transform.localEulerAngles.y, 2);
		Assert.False(Active("UI Root/Logo"));
		At("UI Root/VikingsPanel", new Vector3(220, 0, 0));
		Assert.Equal("Time 00:00", Text("UI Root/VikingsPanel/Level13/TimeLabel"));
		Assert.Equal("Locked", Text("UI Root/VikingsPanel/Level14/TimeLabel"));
		// The first Back closes the civilisation panel and the second leaves the campaign, turning
		// off the blur and bringing the menu back.
		Do("tap UI Root/Back", "wait 1");
		Assert.False(Active("UI Root/VikingsPanel"));
		Assert.True(Active("UI Root/Back"));
		Do("tap UI Root/Back", "wait 1");
		Assert.False(Active("UI Root/Back"));
		Assert.True(Active("UI Root/Logo"));
		Assert.False(Find("Main Camera").GetComponent<BlurEffect>().enabled);
		At("UI Root/LeftMenu", new Vector3(-400, 0, 0));
		At("Map", new Vector3(0, -30, 0));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void J5_LevelListShowsProgressAndOnlyATapOnAnOpenLevelLoadsIt()
	{
		Preferences.SetLong("lastLevel", 3);
		// Best times are stored as TimeSpan ticks, so 1 min 15 s shows "01:15"; a score of 2 shows
		// two smiles and one frown.
		Preferences.SetLong("Level2_best", new TimeSpan(0, 1, 15).Ticks);
		Preferences.SetLong("Level2_score", 2);
		OpenCampaign();
		Do("tap Map/Greeks", "wait 1");
		Assert.Equal("Time 01:15", Text("UI Root/GreeksPanel/Level2/TimeLabel"));
		Assert.Equal(":):):(", Text("UI Root/GreeksPanel/Level2/Score"));
		Assert.Equal("Locked", Text("UI Root/GreeksPanel/Level4/TimeLabel"));
		Assert.Equal(":(:(:(", Text("UI Root/GreeksPanel/Level4/Score"));
		Assert.True(Active("UI Root/GreeksPanel/Level4/Lock"));
		// A drag on Level2 and then a tap on the locked Level4 must not load anything; only a tap
		// on Level2 hides the banner and loads it.
		Do("drag UI Root/GreeksPanel/Level2 0 40", "tap UI Root/GreeksPanel/Level4");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("banner hidden", Records(Output("tap UI Root/GreeksPanel/Level2")));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void J6_SkirmishShowsBestTimeFillsDetailsAndGoLoadsIt()
	{
		Preferences.SetLong("Clash12_best", new TimeSpan(0, 2, 5).Ticks);
		Preferences.SetLong("Clash12_score", 3);
		Load("MainMenu");
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1");
		Assert.Equal("Time 02:05", Text("UI Root/SubMenu/Clash12/TimeLabel"));
		Assert.Equal(":):):)", Text("UI Root/SubMenu/Clash12/Score"));
		// Go stays hidden until a skirmish is tapped; the tap fills in both civilisations, the
		// description and the mode.
		Assert.False(Active("UI Root/SubMenu/SkirmishDetails/Go"));
		Do("tap UI Root/SubMenu/Clash12");
		Assert.Equal("Vikings", Text("UI Root/SubMenu/SkirmishDetails/Civ1"));
		Assert.Equal("Normans", Text("UI Root/SubMenu/SkirmishDetails/Civ2"));
		Assert.Equal("Hold the river", Text("UI Root/SubMenu/SkirmishDetails/Description"));
		Assert.Equal("Conquest", Text("UI Root/SubMenu/SkirmishDetails/Mode"));
		Do("tap UI Root/SubMenu/SkirmishDetails/Go");
		Assert.Equal("Clash12", Application.loadedLevelName);
	}

	[Fact]
	public void J7_OptionsShowStoredValuesOkStoresCancelDrops()
	{
		Preferences.SetFloat("musicVolume", 0.5f);
		Preferences.SetLong("difficulty", 2);
		Load("MainMenu");
		Do("wait 3", "tap UI Root/LeftMenu/Options", "wait 1");
		Assert.True(Active("UI Root/OptionsPanel"));
		Assert.Equal(0.5f, Find("UI Root/OptionsPanel/MusicSlider").GetComponent<UISlider>().sliderValue);
		Assert.Equal(1f, Find("UI Root/OptionsPanel/EffectsSlider").GetComponent<UISlider>().sliderValue);
		// Stored difficulty 2 checks Hard. Tapping Easy stores 0 at once, without waiting for OK.
		Assert.True(Find("UI Root/OptionsPanel/Difficulty/Hard").GetComponent<UICheckbox>().isChecked);
		Do("tap UI Root/OptionsPanel/Difficulty/Easy");
		Assert.Equal(0, Preferences.GetLong("difficulty", 9));
		// Cancel drops the slider change, so musicVolume stays 0.5 and the menu slides back.
		Do("drag UI Root/OptionsPanel/MusicSlider -300 0", "tap UI Root/OptionsPanel/Cancel", "wait 1");
		Assert.Equal(0.5f, Preferences.GetFloat("musicVolume", 9));
		Assert.False(Active("UI Root/OptionsPanel"));
		At("UI Root/LeftMenu", new Vector3(-400, 0, 0));
		// OK stores music 0 and effects 1 and applies the music volume at once.
		Do("tap UI Root/LeftMenu/Options", "wait 1", "drag UI Root/OptionsPanel/MusicSlider -300 0", "tap UI Root/OptionsPanel/OK", "wait 1");
		Assert.Equal(0f, Preferences.GetFloat("musicVolume", 9));
		Assert.Equal(1f, Preferences.GetFloat("fxVolume", 9));
		Assert.Equal(0f, Find("Music").audio.volume);
		Assert.False(Active("UI Root/OptionsPanel"));
		At("UI Root/BottomMenu", new Vector3(0, -340, 0));
	}

	[Fact]
	public void J7_OptionsMenuAcceptReenablesHud()
	{
		Load("Level2");
		HUD hud = PlayerController.GetHud();
		hud.enabled = false;
		// OptionsMenu is added to the HUD at runtime. A tap offset (−150, −250) from the screen
		// centre must disable it and turn the HUD back on.
		OptionsMenu menu = hud.gameObject.AddComponent<OptionsMenu>();
		Do("tap " + (Screen.width / 2 - 150) + " " + (Screen.height / 2 - 250));
		Assert.False(menu.enabled);
		Assert.True(hud.enabled);
	}

	[Fact]
	public void J8_LinksRateShareAndAchievements()
	{
		Load("MainMenu");
		Do("wait 3");
		// The platform commands switch the platform and OS version between Rate taps: the first
		// Rate on the default platform adds no record, while the two iOS versions each add a
		// different store link.
		string output = Output("tap UI Root/LeftMenu/Help", "tap UI Root/BottomMenu/CyleVel", "tap UI Root/BottomMenu/FacebookLike",
			"tap UI Root/BottomMenu/TwitterFollow", "tap UI Root/RateMenu/Rate", "tap UI Root/LeftMenu/Achievements",
			"platform IPhonePlayer iPhone OS 7.1.2", "tap UI Root/RateMenu/Rate",
			"platform IPhonePlayer iPhone OS 6.1", "tap UI Root/RateMenu/Rate", "tap UI Root/BottomMenu/FacebookShare");
		Assert.Equal(new[] {
			"open URL http://www.cylevel.net/index.php/component/content/article/15-about-joomla/245",
			"open URL http://www.cylevel.net", "open URL http://www.facebook.com/cylevelgames",
			"open URL http://www.twitter.com/cylevelgames", "achievements shown",
			"open URL itms-apps://itunes.apple.com/app/idAPP_STORE_ID",
			"open URL itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID",
		}, Records(output));
		// The share prints a post rather than a record line, so it is matched in the raw output.
		Assert.Matches("Facebook post: I just won a new achievement on .* \\(Own this\\)!", output);
	}

	[Fact]
	public void J9_HelpScalesShowsBuildingsAndCivilisationsAndGoesBack()
	{
		// At 2048×1536 the help screen uses its HD font and scaled insets.
		EngineHost.SetScreenSize(2048, 1536);
		Load("Help");
		Assert.Equal(new Rect(40, 1200, 200, 200), Find("Help/Panel/HouseBG").GetComponent<GUITexture>().pixelInset);
		Assert.Equal("DIOGENES TH Title HD", Find("Help/Panel/UnitName").GetComponent<GUIText>().font.name);
		Assert.Equal("House", Text("Help/Panel/UnitName"));
		Assert.Equal("Hero", Text("Help/Panel/SecondaryIcon/SecondaryUnitText"));
		Do("tap Help/Panel/TowerBG");
		Assert.Equal("Tower", Text("Help/Panel/UnitName"));
		Assert.Equal("What a tower does", Text("Help/Panel/DescriptionText"));
		Assert.Equal("Hoplite", Text("Help/Panel/PrimaryIcon/PrimaryUnitText"));
		// The Norman switch relabels the civilisation and swaps the unit names and icons.
		Do("tap Help/Panel/NormanSwitch");
		Assert.Equal("Normans", Text("Help/Panel/Greeks"));
		Assert.Equal("Knight", Text("Help/Panel/PrimaryIcon/PrimaryUnitText"));
		Assert.Equal("NormanTower", Find("Help/Panel/Icon").GetComponent<GUITexture>().texture.name);
		Assert.Equal(new[] { "open URL http://www.cylevel.net/index.php/component/content/article/15-about-joomla/245/" }, Records(Output("tap Help/Panel/MoreBG")));
		Do("tap Help/Panel/Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void J10_IntrosIgnoreTapsForThreeSecondsThenLoadTheLevel()
	{
		foreach (string[] s in new[] { new[] { "intro", "Level1" }, new[] { "intro2", "Level11" } })
		{
			Load(s[0]);
			// A tap at 2.5 seconds is ignored; one at three seconds loads the level.
			Do("wait 2.5", "tap");
			Assert.Equal(s[0], Application.loadedLevelName);
			string shown = Output("wait 0.5", "tap");
			Assert.Equal(s[1], Application.loadedLevelName);
			// The level prints as its first frame draws it: after its scripts' Start.
			Assert.Contains("House [" + (s[0] == "intro" ? "Greek" : "Viking") + "PlayerFlagMaterial] \"12\" Player", shown);
			// The first frame shows the house flag, no selection and five coins.
			Assert.DoesNotContain("[Selection]", shown);
			Assert.Contains("Coins \"$5\"", shown);
		}
	}

	[Fact]
	public void J11_LobbyWaitsTimesOutAndMutesChat()
	{
		Load("Cover");
		// Entering the lobby removes CoverMusic; Connected hides the main panel.
		Do("wait 3", "tap UI Root/LeftMenu/Play", "wait 1", "tap UI Root/PlayModes/Multiplayer");
		Assert.Equal("MultiplayerLobby", Application.loadedLevelName);
		Assert.Null(EngineHost.Find("CoverMusic"));
		Do("send UI Root Connected");
		Assert.False(Active("UI Root/MainPanel"));
		Assert.Equal("Waiting", Text("UI Root/WaitPanel/ConnectedLabel"));
		// Each tap on ChatMute swaps its texture between Muted and Unmuted.
		Do("tap UI Root/WaitPanel/ChatMute");
		Assert.Equal("Muted", Find("UI Root/WaitPanel/ChatMute").renderer.material.GetTexture("_MainTex").name);
		Do("tap UI Root/WaitPanel/ChatMute");
		Assert.Equal("Unmuted", Find("UI Root/WaitPanel/ChatMute").renderer.material.GetTexture("_MainTex").name);
		Do("send UI Root PlayerName Ann", "wait 1");
		Assert.Equal("Connected to Ann", Text("UI Root/WaitPanel/ConnectedLabel"));
		// Nine seconds after connecting, the timeout text shows; the wait panel stays for 1.5
		// seconds and is replaced by the main panel within 0.5 more.
		Do("wait 9");
		Assert.Equal("Connection timeout!", Text("UI Root/WaitPanel/ConnectedLabel"));
		Do("wait 1.5");
		Assert.True(Active("UI Root/WaitPanel"));
		Do("wait 0.5");
		Assert.False(Active("UI Root/WaitPanel"));
		Assert.True(Active("UI Root/MainPanel"));
	}

	[Fact]
	public void J28_FinalSceneStoresLevelFadesShowsTextAndReturns()
	{
		Load("Level21");
		// Loading the final scene stores last level 22.
		Assert.Equal(22, Preferences.GetLastLevel());
		// After 54 seconds the text is still hidden under the fade; it shows 1.5 seconds later,
		// and the scene returns to MainMenu about five seconds after that.
		Do("wait 54");
		Assert.False(Find("FinalScene/FinalText").GetComponent<GUIText>().enabled);
		Assert.True(iTween.cameraFadeAlpha > 0.7f);
		Do("wait 1.5");
		Assert.True(Find("FinalScene/FinalText").GetComponent<GUIText>().enabled);
		Do("wait 4");
		Assert.Equal("Level21", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
