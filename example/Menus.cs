// Builders of the menu scenes: Cover, MainMenu, intro, intro2, MultiplayerLobby, the help scene and the final scene.
using UnityEngine;

public static class Menus
{
	/// <summary>The civilisations on the campaign map, 35 degrees apart; the first two have ten levels each.</summary>
	static readonly string[] civs = { "Greeks", "Vikings", "Ottomans", "Normans" };

	/// <summary>
	/// Skirmish maps offered with the play modes: scene, civ 1, civ 2, mode, description. Scene names are
	/// five letters and a number, as HUD.ShowVersus reads them (under 11 Greeks vs Egyptians, else Vikings vs Normans).
	/// </summary>
	public static readonly string[][] Skirmishes = {
		new[] { "Clash1", "Greeks", "Egyptians", "Conquest", "Take every building" },
		new[] { "Clash12", "Vikings", "Normans", "Conquest", "Hold the river" },
	};

	/// <summary>The scene a multiplayer match plays (the lobby's MatchStandIn loads it: `send UI Root Match host:Alias`).</summary>
	public const string MultiplayerLevel = "Match11";

	public static void Cover()
	{
		Kit.Begin();
		// A full 1024 by 768 background, handed to CoverScripts.
		GUITexture bg = Kit.GuiTex("Background", null, 0, 0, new Rect(0, 0, 1024, 768));
		GameObject music = Kit.Obj("CoverMusic");
		// Tagged Music, like the music object in the main menu.
		music.tag = "Music";
		Kit.Audio(music, "MenuMusic", true, true);
		music.AddComponent<CoverScripts>().bg = bg;
		Kit.End();
	}

	public static void MainMenu()
	{
		Kit.Begin();
		// Cameras: the main one slides between its markers and blurs; the second one shows the map.
		Camera main = Kit.MainCam("Main Camera", new Vector3(0, 2, -14));
		main.gameObject.AddComponent<BlurEffect>().enabled = false;
		main.gameObject.AddComponent<Animation>();
		// The camera slides 3 units forward, from z -14 to -11.
		Kit.Marker(main.gameObject, new Vector3(0, 2, -14), new Vector3(0, 2, -11));
		FOVItem fov = new FOVItem();
		// A single entry: at 16:9 the field of view is 55.
		fov.aspect = AspectRatio.R16_9;
		fov.fielfOfView = 55;
		main.gameObject.AddComponent<FOVAdapter>().resolutions = new[] { fov };
		// Its mask takes only the map layer. It starts disabled and is given to the campaign
		// button, the menu and every civ selector.
		Camera second = Kit.Cam("SecondCamera", main.gameObject, Vector3.zero, 1 << Kit.MapLayer, 1);
		second.enabled = false;

		GameObject music = Kit.Obj("Music");
		music.tag = "Music";
		AudioSource musicAlone = Kit.Audio(music, "MenuMusic", true);
		// This source starts disabled and goes to the options OK button as musicAlone.
		musicAlone.enabled = false;

		GameObject ui = Kit.UIRoot("UI Root");
		// Relies on UIRoot making a child named Camera. The map preview looks up the same child.
		ui.transform.FindChild("Camera").gameObject.AddComponent<BBFix>();
		GameObject logo = Kit.Label("Logo", ui, 0, 320, "Logo").gameObject;

		// The left menu and its buttons.
		GameObject left = Kit.Obj("LeftMenu", ui);
		// The left menu slides from x -800 to -400.
		Kit.Marker(left, new Vector3(-800, 0, 0), new Vector3(-400, 0, 0));
		Button<PlayButton>("Play", left, 0, 150);
		OptionsButton options = Button<OptionsButton>("Options", left, 0, 90);
		Button<AchievementsButton>("Achievements", left, 0, 30);
		// How to play is a skirmish button whose loadLevel is the Help scene.
		Button<GoSkirmishButton>("HowToPlay", left, 0, -30).loadLevel = "Help";
		Button<HelpButton>("Help", left, 0, -90);

		GameObject bottom = Kit.Obj("BottomMenu", ui);
		// The bottom menu rises from y -600 to -340.
		Kit.Marker(bottom, new Vector3(0, -600, 0), new Vector3(0, -340, 0));
		Button<CyleVelButton>("CyleVel", bottom, -300, 0);
		Button<FaceBookLikeButton>("FacebookLike", bottom, -150, 0);
		Button<TwitterFollowButton>("TwitterFollow", bottom, 0, 0);
		Button<FaceBookButton>("FacebookShare", bottom, 150, 0).achievementMessage = "Own this";
		Kit.Label("GameCenter", bottom, 300, 0, "Game Center").gameObject.AddComponent<PlatformDisable>();

		GameObject rate = Kit.Obj("RateMenu", ui);
		// The rate menu slides in from x 800 to 420 at height -260.
		Kit.Marker(rate, new Vector3(800, -260, 0), new Vector3(420, -260, 0));
		Button<RateButton>("Rate", rate, 0, 0);

		// Play: the submenu (back and skirmish) and the play modes (campaign, multiplayer).
		GameObject sub = Kit.Obj("SubMenu", ui);
		// The submenu drops from y 800 to the centre; the play modes slide from x -800 to -150.
		Kit.Marker(sub, new Vector3(0, 800, 0), new Vector3(0, 0, 0));
		GameObject modes = Kit.Obj("PlayModes", ui);
		Kit.Marker(modes, new Vector3(-800, -200, 0), new Vector3(-150, -200, 0));
		BackSubMenu back = Button<BackSubMenu>("Back", sub, -150, 150);
		back.subMenu = sub;
		back.playModes = modes;
		// Play is found again by name so it can be given the submenu and the play modes.
		PlayButton play = left.transform.FindChild("Play").GetComponent<PlayButton>();
		play.subMenu = sub;
		play.playModes = modes;
		CampaignButton campaign = Button<CampaignButton>("Campaign", modes, 0, 0);
		Button<MultiplayerButton>("Multiplayer", modes, 0, -60);
		// A preview of the map framed above the campaign button (under the main camera: taps aim through that one).
		UIViewport preview = Kit.Cam("MapPreview", null, new Vector3(0, 6, -8), 1 << Kit.MapLayer, -1).gameObject.AddComponent<UIViewport>();
		// Tilted 30 degrees down toward the map.
		preview.transform.rotation = Quaternion.Euler(30, 0, 0);
		preview.sourceCamera = ui.transform.FindChild("Camera").GetComponent<Camera>();
		// The frame spans 160 by 100, from (-80, 160) to (80, 60) in the play modes' space.
		preview.topLeft = Kit.Obj("PreviewTopLeft", modes, -80, 160).transform;
		preview.bottomRight = Kit.Obj("PreviewBottomRight", modes, 80, 60).transform;
		preview.fullSize = 10;

		GameObject details = Kit.Obj("SkirmishDetails", sub, 230, 90);
		GoSkirmishButton go = Button<GoSkirmishButton>("Go", details, 0, -120);
		// Starts hidden. Every skirmish selector is given this one button.
		go.gameObject.SetActive(false);
		for (int i = 0; i < Skirmishes.Length; i++)
		{
			string[] s = Skirmishes[i];
			// Selectors stack at y 150, 70 and onward in steps of 80, with captions numbered from
			// 1.
			GenericSelector g = Button<GenericSelector>(s[0], sub, 30, 150 - 80 * i, 160, 60, "Skirmish " + (i + 1));
			Kit.Label("TimeLabel", g.gameObject, 0, 10);
			Kit.Label("Score", g.gameObject, 0, -10);
			// Copies the table row: the scene, both civs as name and icon, the mode and the
			// description.
			g.levelName = s[0];
			g.civ1Name = g.civ1IconName = s[1];
			g.civ2Name = g.civ2IconName = s[2];
			g.gameMode = s[3];
			g.gameDescription = s[4];
			g.go = go;
		}
		UILabel c1 = Kit.Label("Civ1", details, -60, 40), c2 = Kit.Label("Civ2", details, 60, 40);
		UISlicedSprite s1 = Kit.Add<UISlicedSprite>("Civ1Icon", details, new Vector3(-60, 70, 0));
		UISlicedSprite s2 = Kit.Add<UISlicedSprite>("Civ2Icon", details, new Vector3(60, 70, 0));
		UILabel desc = Kit.Label("Description", details, 0, 0), mode = Kit.Label("Mode", details, 0, -40);
		// Passing true includes inactive children. This way the shared detail labels and sprites
		// reach every selector even while the submenu is off.
		foreach (GenericSelector g in sub.GetComponentsInChildren<GenericSelector>(true))
		{
			g.civ1Label = c1; g.civ2Label = c2; g.civ1Sprite = s1; g.civ2Sprite = s2;
			g.descLabel = desc; g.gameLabel = mode;
		}

		// Options: sliders, difficulty radios, OK and Cancel (in front of the menus).
		GameObject opt = Kit.Obj("OptionsPanel", ui, 0, 0, -10);
		UISlider musicSlider = Slider("MusicSlider", opt, 120, true);
		UISlider fxSlider = Slider("EffectsSlider", opt, 60, false);
		GameObject radios = Kit.Obj("Difficulty", opt);
		string[] levels = { "Casual", "Easy", "Medium", "Hard" };
		for (int i = 0; i < 4; i++)
		{
			// The four boxes sit at x -225, -75, 75 and 225.
			UICheckbox box = Button<UICheckbox>(levels[i], radios, -225 + 150 * i, -20);
			box.radioButtonRoot = radios.transform;
			// difficulty is i - 1, so Casual is -1, Easy 0, Medium 1 and Hard 2.
			box.gameObject.AddComponent<DifficultyRadios>().difficulty = i - 1;
		}
		OptionsOkButton ok = Button<OptionsOkButton>("OK", opt, -100, -120);
		ok.optionsPanel = opt; ok.mainPage = left; ok.bottomPanel = bottom;
		ok.music = musicSlider; ok.fx = fxSlider; ok.musicAlone = musicAlone;
		OptionsCancelButton cancel = Button<OptionsCancelButton>("Cancel", opt, 100, -120);
		cancel.optionsPanel = opt; cancel.mainPage = left; cancel.bottomPanel = bottom;
		// The options button gets the menus it hides and the options panel it shows.
		options.menu = left; options.bottom = bottom; options.optionsPanel = opt; options.socialPanel = rate;
		opt.SetActive(false);

		// The campaign map: four civilisations on a turning table, one panel of levels each.
		GameObject map = Kit.Obj("Map");
		map.layer = Kit.MapLayer;
		// The map rises from 30 units below to its place.
		Kit.Marker(map, new Vector3(0, -30, 0), Vector3.zero);
		// Turned 0.5 degrees, the angle of the first civ, so the map starts facing that civ.
		map.transform.localEulerAngles = new Vector3(0, 0.5f, 0);
		Kit.Add<ArrowAnimator>("Compass", map, new Vector3(0, 2, 0));
		// The windmill turns at 30 about x.
		Kit.Add<RotateThisC>("Windmill", map, new Vector3(0, 1, 0)).rotationSpeedX = 30;
		Kit.Text3d("Title", map, new Vector3(0, 3, 0), "").gameObject.AddComponent<Localize3dText>().key = "Campaign";
		// Map dressing: the sea's frames, a cloud sheet (XYScroller plays a cycle on Reset, which nothing calls), the camera's slow sway.
		TextureSheets sea = Kit.Rend(Kit.Obj("Sea", map, 0, -0.5f, 0), "Sea").gameObject.AddComponent<TextureSheets>();
		sea.textures = new[] { Kit.Tex("Sea1"), Kit.Tex("Sea2"), Kit.Tex("Sea3") };
		sea.lapse = 0.5f;
		XYScroller clouds = Kit.Rend(Kit.Obj("Clouds", map, 0, 5, 0), "Clouds").gameObject.AddComponent<XYScroller>();
		clouds.tilesX = clouds.tilesY = 4;
		clouds.totalTiles = 16;
		clouds.cycleTime = 1.5f;
		SlowAnimation sway = main.gameObject.AddComponent<SlowAnimation>();
		sway.animationName = "idle";
		sway.speed = 0.5f;

		GameObject arrows = Kit.Obj("Arrows", ui);
		Kit.Marker(arrows, new Vector3(0, -800, 0), Vector3.zero);
		// Each arrow turns the map by 35 degrees, the spacing between civs.
		Button<ArrowButton>("Left", arrows, -450, 0, 60, 60).anglesTo = -35;
		Button<ArrowButton>("Right", arrows, 450, 0, 60, 60).anglesTo = 35;
		foreach (ArrowButton a in arrows.GetComponentsInChildren<ArrowButton>(true))
			a.menu3d = map;

		GameObject[] panels = new GameObject[4];
		DisableList disabler = Kit.Obj("DisableList").AddComponent<DisableList>();
		FallTouch fall = Kit.Obj("FallTouch").AddComponent<FallTouch>();
		for (int c = 0; c < 4; c++)
		{
			GameObject panel = panels[c] = Kit.Obj(civs[c] + "Panel", ui);
			Kit.Marker(panel, new Vector3(700, 0, 0), new Vector3(220, 0, 0));
			panel.AddComponent<ItemEnabled>();
			// The c < 2 test gives levels only to the first two civs; the other two get empty
			// panels.
			for (int i = 0; c < 2 && i < 10; i++)
			{
				// Levels are numbered 1 to 10 for c 0 and 11 to 20 for c 1. For example, c 1 and i
				// 3 give level 14.
				int n = c * 10 + i + 1;
				// Two columns of five: x -90 for i below 5, otherwise 90, and y 200, 110, 20, -70,
				// -160 by i % 5.
				LevelSelector ls = Button<LevelSelector>("Level" + n, panel, i < 5 ? -90 : 90, 200 - 90 * (i % 5), 160, 70, "Level " + n);
				ls.levelNumber = n;
				ls.disabler = disabler;
				Kit.Label("TimeLabel", ls.gameObject, 0, 0);
				Kit.Label("Score", ls.gameObject, 0, -20);
				// Each level's lock starts hidden.
				Kit.Obj("Lock", ls.gameObject).SetActive(false);
			}
			// The whole panel, children included, starts hidden.
			panel.SetActiveRecursively(false);

			// Civ c stands at 0.5 + 35c degrees (0.5, 35.5, 70.5, 105.5). Its position is (0, 0,
			// -4) turned by minus that angle about y, which is the same angle given as anglesTo.
			float angle = 0.5f + 35 * c;
			GameObject civ = Kit.Obj(civs[c], map, Quaternion.Euler(0, -angle, 0) * new Vector3(0, 0, -4));
			Kit.Box(civ, 2, 2, 2);
			CampaignSelecter sel = civ.AddComponent<CampaignSelecter>();
			// Only the first two civs, the ones with levels, are playable.
			sel.menu3d = map; sel.anglesTo = angle; sel.isPlayable = c < 2;
			sel.UIPanel = panel; sel.cam = second; sel.logo = logo;
		}
		// The selectors are looked up by civ name under the map, so this must run after the loop
		// has made them.
		fall.c1 = Sel(map, 0);
		fall.c2 = Sel(map, 1); fall.c3 = Sel(map, 2); fall.c4 = Sel(map, 3);
		Kit.Obj("PanelMaster").AddComponent<PanelMaster>().panels = panels;
		// One level goes by its index in the scene list, as a levelId set in the inspector does.
		panels[0].transform.FindChild("Level10").GetComponent<LevelSelector>().levelId = EngineHost.SceneList.IndexOf("Level10");

		// The back button sits at the top left and starts hidden.
		BackButton backButton = Button<BackButton>("Back", ui, -420, 320);
		backButton.menu3d = map; backButton.greekPanel = panels[0]; backButton.vikingPanel = panels[1];
		backButton.ottomansPanel = panels[2]; backButton.normansPanel = panels[3];
		backButton.mainMenu = left; backButton.playModes = modes; backButton.logo = logo;
		backButton.socialPanel = rate; backButton.arrows = arrows;
		backButton.gameObject.SetActive(false);

		campaign.secondCamera = second; campaign.backButton = backButton.gameObject; campaign.menuRoot = left;
		campaign.subMenu = sub; campaign.menu3d = map; campaign.bottomMenu = modes; campaign.socialMenu = rate;
		campaign.arrows = arrows;

		MainMenu menu = Kit.Obj("Director").AddComponent<MainMenu>();
		// The loading image covers 1024 by 768 and starts hidden. DisableList switches the UI root
		// off and this image on.
		GameObject loading = Kit.GuiTex("Loading", menu.gameObject, 0, 0, new Rect(0, 0, 1024, 768)).gameObject;
		loading.SetActive(false);
		disabler.list = new[] { ui };
		disabler.enable = new[] { loading };
		menu.LeftMenu = left; menu.BottomMenu = bottom; menu.RateMenu = rate; menu.menuObject = left;
		menu.loading = loading; menu.menuRoot = left; menu.secondCamera = second; menu.menu3d = map;
		// The title is centred at 0.5, 0.8 with a 400 by 100 pixel inset.
		menu.mainTitle = Kit.GuiTex("Title", null, 0.5f, 0.8f, new Rect(-200, -50, 400, 100));
		menu.backButton = backButton.gameObject; menu.playModesButtons = modes; menu.optionsPanel = opt;
		Kit.End();
	}

	static CampaignSelecter Sel(GameObject map, int c)
	{
		// Finds civ c's selector by its name in civs, so index 0 is Greeks.
		return map.transform.FindChild(civs[c]).GetComponent<CampaignSelecter>();
	}

	/// <summary>A button with its caption (the name unless given) on a label of its own object.</summary>
	static T Button<T>(string name, GameObject parent, float x, float y, float w = 120, float h = 50, string caption = null) where T : Component
	{
		T b = Kit.Button<T>(name, parent, x, y, w, h);
		// The caption goes on the button's own object. Extra text, such as the level selectors'
		// time and score, goes on child labels.
		b.gameObject.AddComponent<UILabel>().text = caption ?? name;
		return b;
	}

	public static UISlider Slider(string name, GameObject parent, float y, bool isMusic)
	{
		// Every slider is 300 by 30 and centred at x 0. SliderValue gets isMusic true for the
		// music slider and false for the effects one.
		UISlider s = Kit.Button<UISlider>(name, parent, 0, y, 300, 30);
		s.gameObject.AddComponent<SliderValue>().isMusic = isMusic;
		return s;
	}

	public static void Intro()
	{
		Kit.Begin();
		Kit.MainCam("Main Camera", new Vector3(0, 0, -10));
		GameObject root = Kit.Obj("Intro");
		Intro intro = root.AddComponent<Intro>();
		intro.t1 = Kit.GuiText("Text1", root, 0.5f, 0.7f, "Long ago the Greeks ruled the seas...").gameObject;
		intro.t2 = Kit.GuiText("Text2", root, 0.5f, 0.5f, "...until the barbarians came.").gameObject;
		intro.tapText = Kit.GuiText("TapText", root, 0.5f, 0.2f, "Tap to continue").gameObject;
		// The tap text and the logo start hidden.
		intro.tapText.SetActive(false);
		intro.logo = Kit.GuiTex("Logo", root, 0.5f, 0.5f, new Rect(-128, -128, 256, 256));
		intro.logo.enabled = false;
		intro.hdFont = Kit.Font("HdFont");
		Kit.End();
	}

	public static void Intro2()
	{
		Kit.Begin();
		Kit.MainCam("Main Camera", new Vector3(0, 0, -10));
		GameObject ui = Kit.UIRoot("UI Root");
		Intro2 intro = ui.AddComponent<Intro2>();
		intro.text = Kit.Label("Text", ui, 0, 100, "The Vikings sail south...");
		intro.campaignText = Kit.Label("CampaignText", ui, 0, 200, "Viking campaign");
		intro.tapText = Kit.Label("TapText", ui, 0, -250, "Tap to continue");
		// The tap label and the logo start hidden.
		intro.tapText.enabled = false;
		intro.logo = Kit.GuiTex("Logo", ui, 0.5f, 0.5f, new Rect(-128, -128, 256, 256));
		intro.logo.enabled = false;
		intro.hdFont = Kit.Font("HdFont");
		Kit.End();
	}

	public static void MultiplayerLobby()
	{
		Kit.Begin();
		Kit.MainCam("Main Camera", new Vector3(0, 0, -10));
		GameObject ui = Kit.UIRoot("UI Root");
		MPGUIManager mp = ui.AddComponent<MPGUIManager>();
		// MatchStandIn gets the scene name of the multiplayer match.
		ui.AddComponent<MatchStandIn>().level = MultiplayerLevel;
		mp.bg = Kit.GuiTex("Background", ui, 0, 0, new Rect(0, 0, 512, 384));
		mp.logo = Kit.GuiTex("Logo", ui, 0.5f, 0.8f, new Rect(-100, -50, 200, 100));
		GameObject main = mp.mainPanel = Kit.Obj("MainPanel", ui);
		Kit.Label("Title", main, 0, 150, "Multiplayer: looking for a match");
		// Back to the main menu, at the top left of the main panel.
		MainMenuEvent back = Button<MainMenuEvent>("Back", main, -400, 300);
		GameObject wait = mp.panel = Kit.Obj("WaitPanel", ui);
		mp.connectedLabel = Kit.Label("ConnectedLabel", wait, 0, 100, "");
		ChatMute mute = Kit.Button<ChatMute>("ChatMute", wait, 300, 250, 60, 60);
		Kit.Rend(mute.gameObject, "Chat");
		mute.muteTexture = Kit.Tex("Muted");
		mute.unMuteTexture = Kit.Tex("Unmuted");
		// When tapped, the button message calls ToggleMute on the mute's own object.
		UIButtonMessage msg = mute.gameObject.AddComponent<UIButtonMessage>();
		msg.target = mute.gameObject;
		msg.functionName = "ToggleMute";
		// The wait panel starts hidden.
		wait.SetActive(false);
		Kit.End();
	}

	public static void Help()
	{
		Kit.Begin();
		Kit.MainCam("Main Camera", new Vector3(0, 0, -10));
		GameObject root = Kit.Obj("Help");
		HelpI help = root.AddComponent<HelpI>();
		GameObject p = help.parent = Kit.Obj("Panel", root);
		help.fontHd1 = Kit.Font("DIOGENES TH Title HD");
		help.fontHd2 = Kit.Font("Text HD");
		help.loading = Kit.GuiTex("Loading", root, 0, 0, new Rect(0, 0, 1024, 768));
		// The loading texture starts disabled.
		help.loading.enabled = false;
		string[] buildings = { "HouseBG", "FarmBG", "TowerBG", "CastleBG" };
		for (int i = 0; i < buildings.Length; i++)
		{
			// The building sheets stack at y 600, 490, 380 and 270.
			BuildingHelp b = Kit.GuiTex(buildings[i], p, 0, 0, new Rect(20, 600 - 110 * i, 100, 100)).gameObject.AddComponent<BuildingHelp>();
			// The name drops BG, so HouseBG gives House. That name then builds the description and
			// texture names such as GreekHouse.
			b.buildName = buildings[i].Replace("BG", "");
			b.description = "What a " + b.buildName.ToLower() + " does";
			b.specialDescription = "Special: " + b.buildName;
			// Every building lists 2 upgrades; attack power runs from 1 to 4 in order.
			b.upgrades = 2; b.attackPower = i + 1;
			b.greek = Kit.Tex("Greek" + b.buildName); b.egypt = Kit.Tex("Egypt" + b.buildName);
			b.viking = Kit.Tex("Viking" + b.buildName); b.norman = Kit.Tex("Norman" + b.buildName);
			b.greekPrimary = Kit.Tex(b.greekPrimaryName = "Hoplite"); b.egyptPrimary = Kit.Tex(b.egyptPrimaryName = "Archer");
			b.vikingPrimary = Kit.Tex(b.vikingPrimaryName = "Berserker"); b.normanPrimary = Kit.Tex(b.normanPrimaryName = "Knight");
			// Only House gets a Greek secondary unit, Hero.
			if (i == 0) b.greekSecondary = Kit.Tex(b.greekSecondaryName = "Hero");
		}
		string[] switches = { "GreekSwitch", "EgyptSwitch", "VikingSwitch", "NormanSwitch" };
		for (int i = 0; i < 4; i++)
			Kit.GuiTex(switches[i], p, 0, 0, new Rect(300 + 110 * i, 20, 100, 60)).gameObject.AddComponent<CivSwitch>().civNumber = i;
		Kit.GuiTex("Back", p, 0, 0, new Rect(880, 680, 120, 60));
		Kit.GuiTex("MoreBG", p, 0, 0, new Rect(880, 20, 120, 60));
		foreach (string t in new[] { "Icon", "IconEgypt", "IconNormans", "IconViking", "PrimaryIcon", "SecondaryIcon" })
			Kit.GuiTex(t, p, 0, 0, new Rect(200, 400, 10, 10));
		Font title = Kit.Font("DIOGENES TH Title"), text = Kit.Font("Text");
		Kit.GuiText("UnitName", p, 0.5f, 0.9f, "", title);
		foreach (string t in new[] { "DescriptionText", "UpgradesText", "AttackText", "SpecialDescription", "Greeks" })
			Kit.GuiText(t, p, 0.5f, 0.5f, "", text);
		// PrimaryIcon and SecondaryIcon are found by name, so the icon loop above must run first.
		Kit.GuiText("PrimaryUnitText", p.transform.FindChild("PrimaryIcon").gameObject, 0.3f, 0.3f, "", text);
		Kit.GuiText("SecondaryUnitText", p.transform.FindChild("SecondaryIcon").gameObject, 0.6f, 0.3f, "", text);
		Kit.End();
	}

	/// <summary>The final scene, reached after the last level as the next "Level" by number.</summary>
	public static void Final()
	{
		Kit.Begin();
		Camera cam = Kit.MainCam("Main Camera", new Vector3(0, 0, -10));
		cam.gameObject.AddComponent<Animation>();
		FinaScene f = Kit.Obj("FinalScene").AddComponent<FinaScene>();
		f.finalText = Kit.GuiText("FinalText", f.gameObject, 0.5f, 0.5f, "The End. Thank you for playing!");
		// The final text starts disabled.
		f.finalText.enabled = false;
		Kit.End();
	}
}
