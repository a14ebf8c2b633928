// The common level of the console host: main camera with HUD and the newUI prefab, the controllers,
// unit prefabs, and one helper per kind of building. Build: Common(scene), add buildings, Go().
using System.Collections.Generic;
using UnityEngine;

public static class Level
{
	public static GameObject root;	// named after the scene: buildings, level script, ObjectivesShower
	public static PlayerController player;
	public static UnitBuilding units;
	public static EndGameHandler end;
	public static LevelSetup setup;
	public static ObjectivesShower objectives;
	public static GameObject soldier, rider, tank, hero, puff;
	/// <summary>
	/// Holds the main camera and every object made by Root. Go activates them all in one pass and
	/// then empties the list, so each object in a build is switched on exactly once.
	/// </summary>
	static List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Materials added by Mats, six per civ in use. Go copies them into the player controller's
	/// materials array.
	/// </summary>
	static List<Material> mats = new List<Material>();
	/// <summary>
	/// Unit kinds for each side. Units always adds the same entry to both lists together, and Go
	/// turns them into the arrays UnitBuilding reads.
	/// </summary>
	static List<PlayerUnits> playerUnits = new List<PlayerUnits>(), enemyUnits = new List<PlayerUnits>();

	// A scene root, inactive until Go() so inspector values are set before Awake.
	public static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		// Registering the object is the only thing that gets it activated. Nothing else in this
		// class switches a root on, so an unregistered root stays inactive.
		roots.Add(go);
		return go;
	}

	public static GameObject Common(string scene)
	{
		// Clearing the collections first lets Common run again for another scene. Roots, materials
		// and unit kinds from the previous build are not carried over.
		roots.Clear(); mats.Clear(); playerUnits.Clear(); enemyUnits.Clear();
		Camera cam = Kit.MainCam("Main Camera", new Vector3(5, 10.5f, -10.56f));
		GameObject c = cam.gameObject;
		// The camera is kept inactive and queued with the roots. This way HUD and its newUI prefab
		// are fully assigned before HUD wakes.
		c.SetActive(false);
		roots.Add(c);
		// Tilted 45 degrees about x so it looks down over the board from its raised position.
		c.transform.rotation = Quaternion.Euler(45, 0, 0);
		Kit.Audio(Kit.Obj("MusicObj", c), scene + "Music", true);
		c.AddComponent<BlurEffect>().enabled = false;
		// Both markers are the camera's own starting position.
		Kit.Marker(c, c.transform.position, c.transform.position);
		c.AddComponent<Animation>();
		HUD hud = c.AddComponent<HUD>();
		hud.newUI = NewUI();
		hud.msgTrophy = Kit.Tex("Trophy");
		hud.msgTexture = Kit.Tex("Message");
		hud.popFX = Kit.Clip("Pop");

		player = Root("PlayerController").AddComponent<PlayerController>();
		// The limit is a child of the player controller, centred at (5, 0, -4) and scaled to 24 by
		// 16. Its renderer is disabled, so it bounds the camera without being drawn.
		GameObject limit = Kit.Obj("CameraLimit", player.gameObject, 5, 0, -4);
		limit.transform.localScale = new Vector3(24, 1, 16);
		Kit.Rend(limit, "Limit").enabled = false;
		player.cameraLimit = limit;

		EnemyController ec = Root("EnemyController").AddComponent<EnemyController>();
		ec.civilizationName = "Egypt";
		GlobalEffects fx = Root("GlobalEffects").AddComponent<GlobalEffects>();
		Kit.Audio(fx.gameObject, "Effects");
		fx.baseWon = Kit.Clip("BaseWon"); fx.baseLost = Kit.Clip("BaseLost"); fx.forbidden = Kit.Clip("Forbidden");
		fx.message = Kit.Clip("Message"); fx.trophy = Kit.Clip("Trophy");
		end = Root("EndGameHandler").AddComponent<EndGameHandler>();
		Kit.Audio(end.gameObject, "Win");
		end.winClip = Kit.Clip("Win"); end.looseClip = Kit.Clip("Loose");
		setup = Root("LevelSetup").AddComponent<LevelSetup>();
		setup.music = Kit.Clip(scene + "Music");
		setup.showCoins = true;
		setup.coinCount = 5;
		units = Root("UnitBuilding").AddComponent<UnitBuilding>();
		units.playerPathMaterial = Kit.Mat("PlayerPath");
		units.enemyPathMaterial = Kit.Mat("EnemyPath");
		// The box is 60 by 40 and one unit thick, centred half a unit down. Its top face is
		// therefore at y 0, the height where buildings are placed.
		Kit.Box(Kit.Obj("Ground", Root("Ground"), 5, -0.5f, 2), 60, 1, 40);	// a tap on it deselects

		// The shared prefabs are made before any building because AddBase hands out puff, soldier
		// and rider.
		puff = Effect("Puff");
		soldier = Unit<HitAndGo>("Soldier");
		rider = Unit<HitAndGo>("Rider");
		// Riders get speed 5. Every unit starts at 3 in Unit.
		rider.GetComponent<NavMeshAgent>().speed = 5;
		tank = Unit<Tank>("Tank");
		hero = Unit<Hero>("Hero");
		Kit.Obj("Hero", hero).AddComponent<Animation>();
		// Tank and Hero become unit kinds on both sides in every level, whether or not a building
		// of that name exists.
		Units("Tank", tank);
		Units("Hero", hero);

		// The scene root is made last. Buildings added afterwards go under it, and Go activates it
		// with the rest.
		root = Root(scene);
		objectives = root.AddComponent<ObjectivesShower>();
		// Sets a single default objective pair. A level that calls Objectives again replaces the
		// whole array.
		Objectives(scene + "_title1", scene + "_m1");
		return root;
	}

	// Activates the roots, camera and HUD first.
	public static void Go()
	{
		// The collections are copied into their owners before anything is activated, so the
		// controllers see complete arrays when they wake.
		player.materials = mats.ToArray();
		units.playerUnits = playerUnits.ToArray();
		units.enemyUnits = enemyUnits.ToArray();
		foreach (GameObject go in roots)
			go.SetActive(true);
		// Emptied so that a second Go call does not touch this build's objects again.
		roots.Clear();
	}

	// Where the level's script ends the round itself.
	public static void EndsByScript(bool win, bool loss)
	{
		// Passing true switches off the controller's own ending for that outcome, so only the
		// level's script ends the round there.
		player.endOnWin = !win;
		player.endOnLoss = !loss;
	}

	// Objective dialogs as (title, message) key pairs; the last one starts the enemy.
	public static void Objectives(params string[] keys)
	{
		// Keys are read in pairs, so an odd trailing key is dropped. For example, 5 keys give 2
		// items and the fifth key is ignored.
		objectives.objectives = new ObjectiveItem[keys.Length / 2];
		for (int i = 0; i < keys.Length / 2; i++)
			objectives.objectives[i] = new ObjectiveItem { title = keys[2 * i], message = keys[2 * i + 1], enableEnemyAfterShow = 2 * i + 2 >= keys.Length };
	}

	// A prefab that destroys itself after 7 s.
	public static GameObject Effect(string name)
	{
		// Each call makes a new prefab, so each tower's Effect("Splat") gives that tower its own
		// copy.
		GameObject p = EngineHost.MakePrefab(name);
		p.AddComponent<ParticleEmitter>();
		p.AddComponent<destroy>();
		return p;
	}

	public static GameObject Unit<T>(string name) where T : HitAndGo
	{
		GameObject p = EngineHost.MakePrefab(name);
		// Every unit starts at speed 3; Common raises the rider's speed afterwards.
		p.AddComponent<NavMeshAgent>().speed = 3;
		Kit.Audio(p, name);
		Kit.Rend(p, name);
		p.AddComponent<T>();
		// Only Tank or a type derived from Tank gets the life bar. The bar is a flat 1 by 0.1
		// strip hovering 1.5 above the unit.
		if (typeof(Tank).IsAssignableFrom(typeof(T)))
		{
			GameObject li = Kit.Obj("LifeIndicator", p, 0, 1.5f, 0);
			li.AddComponent<LifeIndicator>();
			Kit.Rend(Kit.Obj("Life", li), "Life").transform.localScale = new Vector3(1, 0.1f, 0.1f);
		}
		return p;
	}

	// The unit buildings of that buildingName send, on both sides.
	public static void Units(string buildingName, GameObject prefab)
	{
		// Duplicates are checked on the player list alone, since both lists always receive the
		// same names. The first prefab registered under a name is kept, so a later call with
		// another prefab for that kind changes nothing.
		if (playerUnits.Exists(u => u.name == buildingName))
			return;
		foreach (List<PlayerUnits> l in new[] { playerUnits, enemyUnits })
			l.Add(new PlayerUnits { name = buildingName, unitPrefab = prefab, reinforceSound = Kit.Clip("Reinforce"), attackSound = Kit.Clip("Attack") });
	}

	static void Mats(string civ)
	{
		// A civ counts as loaded when a material named civ + "PlayerMaterial" is already in the
		// list. This keeps each civ's six materials from being added twice.
		if (mats.Exists(m => m.name == civ + "PlayerMaterial"))
			return;
		// Per civ, the order is Player flag, Player, Enemy flag, Enemy, Neutral flag, Neutral. The
		// player controller receives them in this order.
		foreach (string side in new[] { "Player", "Enemy", "Neutral" })
		{
			mats.Add(Kit.Mat(civ + side + "FlagMaterial"));
			mats.Add(Kit.Mat(civ + side + "Material"));
		}
	}

	static GameObject Part(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Kit.Obj(name, parent, x, y, z);
		Kit.Rend(go, name);
		return go;
	}

	static T Building<T>(string name, string tag, float x, float z, float count, string kind, string civ) where T : AttackableBase
	{
		// Common must run first, because buildings are made under root and Common is what sets
		// root.
		GameObject go = Kit.Obj(name, root, x, 0, z);
		go.tag = tag;
		// A 2 by 2 by 2 box lifted by 1, so it rests on the ground instead of sinking halfway into
		// it.
		Kit.Box(go, 2, 2, 2).center = new Vector3(0, 1, 0);
		Kit.Audio(go, "Building");
		GameObject enter = Kit.Obj("EnterPoint", go, 0, 0, -1.2f);
		enter.tag = tag;
		// The entry point's layer follows the side: Player gets 9, Enemy gets 10, and any other
		// tag gets 0.
		enter.layer = tag == "Player" ? 9 : tag == "Enemy" ? 10 : 0;
		GameObject flag = Part("Flag", go, 0, 2.5f, 0);
		Kit.Audio(flag, "Flag");
		Kit.Text3d("Counter", flag, Vector3.zero, "");
		T b = go.AddComponent<T>();
		b.count = count;
		b.buildingName = kind;
		b.civilizationName = civ;
		b.icon = Kit.Tex(kind + "Icon");
		int g = tag == "Neutral" ? 0 : 1;	// neutral buildings don't grow (a capture sets growth 1)
		// Easier settings give a larger attack value and a shorter grow delay. Casual uses attack
		// 2 with delay 1; hard uses attack 1 with delay 3.
		b.casualSettings = new Difficulty { attack = 2, growPerSecond = g, growDelay = 1 };
		b.easySettings = new Difficulty { attack = 1.5f, growPerSecond = g, growDelay = 1.5f };
		b.mediumSettings = new Difficulty { attack = 1, growPerSecond = g, growDelay = 2 };
		b.hardSettings = new Difficulty { attack = 1, growPerSecond = g, growDelay = 3 };
		// Called for every building on any side, so each civ that owns a building is in the array
		// Go passes on.
		Mats(civ);
		return b;
	}

	static void Selection(GameObject go)
	{
		Part("Selection", go, 0, 0.05f, 0);
		Kit.Obj("SelectionLines", go).AddComponent<ParticleEmitter>();
	}

	// tag: Player, Enemy or Neutral; kind: buildingName ("Cavalry" sends riders).
	public static Base AddBase(string name, string tag, float x, float z, float count, string kind = "House", string civ = "Greek")
	{
		Base b = Building<Base>(name, tag, x, z, count, kind, civ);
		GameObject go = b.gameObject;
		Part("Build", go, 0, 1, 0);
		Selection(go);
		Part("UpgradeA", go, -0.8f, 0.5f, 0.8f);
		Part("UpgradeB", go, 0.8f, 0.5f, 0.8f);
		Kit.Audio(Kit.Obj("hero_flag", go, 0.8f, 2.5f, 0), "HeroFlag");
		// Four exit points sit at the corners. i 1 and 2 take x -1.2, i 3 and 4 take x 1.2; odd i
		// take z 1.2 and even i take z -1.2.
		for (int i = 1; i < 5; i++)
			Kit.Obj("ExitPoint" + i, go, i < 3 ? -1.2f : 1.2f, 0, i % 2 == 0 ? -1.2f : 1.2f);
		b.particleSpawn = puff;
		b.upgradeSound = Kit.Clip("Upgrade");
		b.canSendHero = true;
		// A kind containing "av", such as Cavalry, sends riders; any other kind, such as House,
		// sends soldiers.
		Units(kind, kind.Contains("av") ? rider : soldier);
		return b;
	}

	public static Farm AddFarm(string name, string tag, float x, float z, float count, string civ = "Greek")
	{
		// Farms always use the kind Farm and register no unit kind.
		Farm f = Building<Farm>(name, tag, x, z, count, "Farm", civ);
		Part("Farmer", f.gameObject, 0.8f, 0, 0);
		// The coin hovers at height 3.5 with a 1 by 1 by 1 box of its own.
		GameObject coin = Part("Coin", f.gameObject, 0, 3.5f, 0);
		Kit.Box(coin, 1, 1, 1);
		Kit.Audio(coin, "Coin");
		coin.AddComponent<CoinLife>();
		coin.AddComponent<TextMesh>().text = "$";
		return f;
	}

	public static Tower AddTower(string name, string tag, float x, float z, float count, float range = 5, string civ = "Greek")
	{
		Tower t = Building<Tower>(name, tag, x, z, count, "Tower", civ);
		Part("Build", t.gameObject, 0, 1, 0);
		Kit.Obj("Arrows", t.gameObject, 0, 2, 0).AddComponent<ParticleEmitter>();
		t.range = range;
		// Each tower gets a fresh Splat prefab from Effect.
		t.splatPrefab = Effect("Splat");
		return t;
	}

	public static Gates AddGates(string name, string tag, float x, float z, float count, string civ = "Egypt")
	{
		// Gates default to the Egypt civ, while the other buildings default to Greek.
		Gates g = Building<Gates>(name, tag, x, z, count, "Gates", civ);
		GameObject door = Kit.Obj("door", g.gameObject);
		Part("door_a", door, -0.5f, 1, 0);
		Part("door_b", door, 0.5f, 1, 0);
		g.openingDistance = 4;
		return g;
	}

	// The player's magic altar with its five powers.
	public static Magic AddMagic(string name, float x, float z)
	{
		// The altar does not go through Building. It has no counter, flag, entry point, difficulty
		// settings or materials, and it is always tagged Player.
		GameObject go = Kit.Obj(name, root, x, 0, z);
		go.tag = "Player";
		Kit.Box(go, 2, 2, 2).center = new Vector3(0, 1, 0);
		Kit.Audio(go, "Altar");
		Selection(go);
		Part("Icon", go, 0, 2.5f, 0).AddComponent<Animation>();
		Magic m = go.AddComponent<Magic>();
		m.icon = Kit.Tex("AltarIcon");
		m.attackSound = Kit.Clip("Spell");
		m.markerEffect = Effect("SpellMarker");
		// Fire and PlusTen are made with destroy and remove themselves; Armor, Attack and Lock are
		// not.
		m.MagicA = Power<FireAttackPower>("Fire", true);
		m.MagicB = Power<IncreaseCountPower>("PlusTen", true);
		m.MagicC = Power<IncreaseArmorPower>("Armor", false);
		m.MagicD = Power<IncreasePowerPower>("Attack", false);
		m.MagicE = Power<LockAttackPower>("Lock", false);
		// Lock's animated child is created here and then found again by name on the next line to
		// receive its Animation.
		m.MagicE.GetComponent<LockAttackPower>().animated = Kit.Obj("Lock", m.MagicE);
		m.MagicE.transform.Find("Lock").gameObject.AddComponent<Animation>();
		// Fire is the power selected at the start.
		m.selectedMagic = m.MagicA;
		return m;
	}

	static GameObject Power<T>(string name, bool expires) where T : MagicPower
	{
		GameObject p = EngineHost.MakePrefab(name);
		// Each power plays the clip that shares its name.
		p.AddComponent<T>().sound = Kit.Clip(name);
		if (expires)
			p.AddComponent<destroy>();
		return p;
	}

	// A level hint that hides itself a while after Reset.
	public static TimerToHide Hint(string name, float x, float z, string text, bool active = true)
	{
		// The text floats at height 3 over (x, z) under the scene root, with an 8 second hiding
		// time.
		TimerToHide t = Kit.Text3d(name, root, new Vector3(x, 3, z), text).gameObject.AddComponent<TimerToHide>();
		t.time = 8;
		// A hint made with active false stays hidden until a level script turns it on.
		t.gameObject.SetActive(active);
		return t;
	}

	public static GameObject Arrow(string name, float x, float z)
	{
		// Placed at height 4 over (x, z), with a renderer using its own name.
		GameObject a = Part(name, root, x, 4, z);
		a.AddComponent<ArrowAnimator>();
		return a;
	}

	// A tip sheet a level script puts under the newUI.
	public static GameObject UIPrefab(string name, string text)
	{
		GameObject p = EngineHost.MakePrefab(name);
		// Put on the UI layer, so the newUI camera, whose mask holds that layer alone, draws it.
		p.layer = Kit.UILayer;
		Kit.Label("Text", p, 0, 0, text);
		return p;
	}

	// The usual fight: own base, neutral base, farm, enemy base.
	public static void Standard(string civ = "Greek", string enemyCiv = "Egypt")
	{
		AddBase(civ + "House", "Player", 0, 0, 12, "House", civ);
		AddBase("House", "Neutral", 5, 3, 5, "House", civ);
		AddFarm("Farm", "Neutral", 5, -2, 3, civ);
		AddBase(enemyCiv + "House", "Enemy", 10, 0, 10, "House", enemyCiv);
	}

	static GameObject Btn<T>(string name, GameObject parent, float x, float y, string text) where T : Component
	{
		// Every such button is 200 by 50 and carries a child label with its text.
		GameObject b = Kit.Button<T>(name, parent, x, y, 200, 50).gameObject;
		Kit.Label("Label", b, 0, 0, text);
		return b;
	}

	static void Labels(GameObject parent, float x, float y, float dx, float dy, params string[] names)
	{
		// Label i lands at (x + dx * i, y + dy * i). In the dialog, with y 80 and dy -60, the
		// title sits at 80 and the text at 20.
		for (int i = 0; i < names.Length; i++)
			Kit.Label(names[i], parent, x + dx * i, y + dy * i);
	}

	static void TapLabel(string name, GameObject parent, float x, float y, string text)
	{
		// The 120 by 40 box gives the label an area that can be tapped.
		Kit.Box(Kit.Label(name, parent, x, y, text).gameObject, 120, 40);
	}

	// A panel that slides between markers (its start is off screen).
	static GameObject Slider(string name, GameObject parent, Vector3 start, Vector3 end)
	{
		GameObject go = Kit.Obj(name, parent);
		Kit.Marker(go, start, end);
		Kit.Audio(go, "PopUp");
		return go;
	}

	// The in-game UI prefab: every path HUD, EndGameHandler, Spoiler and the levels look up.
	static GameObject NewUI()
	{
		GameObject ui = EngineHost.MakePrefab("newUI");
		ui.layer = Kit.UILayer;
		// Placed at height 1000, well away from the board it is drawn over.
		ui.transform.position = new Vector3(0, 1000, 0);
		Camera uc = Kit.Add<Camera>("Camera", ui, new Vector3(0, 0, -100));
		uc.orthographic = true;
		// Size 384 makes the view 768 units tall. That is why the anchors sit at plus or minus 384
		// vertically and plus or minus 512 horizontally, for a 1024 by 768 layout.
		uc.orthographicSize = 384;
		// Renders only the UI layer. Its depth of 10 draws it after cameras of lower depth.
		uc.cullingMask = 1 << Kit.UILayer;
		uc.depth = 10;
		GameObject cam = uc.gameObject;
		cam.AddComponent<UICamera>();
		cam.AddComponent<BBFix>();

		// Anchors are children of the UI camera, placed 100 units ahead of it so their contents
		// fall within its view.
		GameObject tl = Kit.Obj("Panel", Kit.Obj("TopLeftAnchor", cam, -512, 384, 100));
		Btn<InGameMenuButton>("Button", tl, 60, -40, "Menu");
		Kit.Label("Coins", Kit.Obj("Coins", tl, 200, -40), 0, 0, "$0");

		GameObject right = Kit.Obj("RightAnchor", cam, 512, 0, 100);
		// Starts at x 150 from the right anchor, beyond the 512 edge, and slides in to -80.
		GameObject sp = Slider("SoldierPanel", right, new Vector3(150, 0, 0), new Vector3(-80, 0, 0));
		string[] cmds = { "HalfCheckbox", "34Checkbox", "HorseCheckbox", "HeroCheckbox" };
		// Four radio checkboxes at y 150, 80, 10 and -60. They share the panel as their radio
		// root.
		for (int i = 0; i < cmds.Length; i++)
			Kit.Button<UICheckbox>(cmds[i], sp, 0, 150 - 70 * i, 100, 60).radioButtonRoot = sp.transform;
		Kit.Button<UIButtonMessage>("UpgradeButton", sp, 0, -150, 100, 60);
		GameObject mp = Slider("MagicPanel", right, new Vector3(150, 0, 0), new Vector3(-80, 0, 0));
		// Powers A to E, named by adding i to 'A', run from y 160 down to -160 in steps of 80.
		for (int i = 0; i < 5; i++)
			Kit.Button<UICheckbox>("Power" + (char)('A' + i), mp, 0, 160 - 80 * i, 100, 60).radioButtonRoot = mp.transform;

		GameObject bottom = Kit.Obj("BottomAnchor", cam, 0, -384, 100);
		GameObject msg = Kit.Obj("MessagePanel", bottom, 0, 250);
		// With autoStart off, the message panel's timer does not start on its own.
		msg.AddComponent<TimerToHide>().autoStart = false;
		Kit.Label("MainLabel", msg, 0, 0);
		Kit.Rend(Kit.Obj("Icon", msg, -300, 0), "MessageIcon");
		// Rises from 100 below the bottom anchor to 40 above it, and starts hidden.
		GameObject mana = Slider("ManaPanel", bottom, new Vector3(0, -100, 0), new Vector3(0, 40, 0));
		Kit.Button<UISlider>("Progress", mana, 0, 0, 300, 20);
		mana.SetActive(false);
		// The dialog starts 300 below the bottom anchor, off screen, and rises to 150.
		GameObject dlg = Slider("Panel", bottom, new Vector3(0, -300, 0), new Vector3(0, 150, 0));
		Labels(dlg, 0, 80, 0, -60, "TitleLabel", "TextLabel");
		Kit.Label("TapAnywhereLabel", dlg, 0, -60, "Tap to continue");
		TapLabel("SkipLabel", dlg, 300, -60, "Skip");
		TapLabel("CloseButton", dlg, 350, 80, "Close");
		dlg.SetActive(false);
		GameObject info = Kit.Obj("InfoPanel", bottom, 0, 60);
		Kit.Rend(Kit.Obj("Icon", info, -350, 0), "InfoIcon");
		Labels(info, -250, 0, 90, 0, "MainLabel", "ArmorTitle", "ArmorLabel", "AttackTitle", "AttackLabel", "GrowthTitle", "RateLabel");

		GameObject anchor = Kit.Obj("Anchor", cam, 0, 0, 100);
		GameObject nu = Kit.Obj("NewUnitPanel", anchor);
		Labels(nu, 0, 120, 0, -50, "UnitName", "ProducedOn", "Reqs", "Costs", "Efficient");
		Kit.Rend(Kit.Obj("Icon", nu, -250, 100), "UnitIcon");
		TapLabel("Close", nu, 250, -150, "Close");
		nu.SetActive(false);
		GameObject veil = Kit.Obj("Veil", anchor);
		Kit.Add<UISprite>("Sprite", veil, Vector3.zero);
		// The veil's three labels sit at y 100, 0 and -100.
		Labels(veil, 0, 100, 0, -100, "Versus", "WaitingLabel", "Connected");

		GameObject curtain = Kit.Obj("Curtain", anchor);
		// The curtain's background is a GUITexture. The curtain starts hidden and is handed to
		// both main-menu buttons.
		Kit.Obj("Bg", curtain).AddComponent<GUITexture>().texture = Kit.Tex("Curtain");
		curtain.SetActive(false);
		GameObject logo = Kit.Obj("Logo", anchor, 0, 300);
		GameObject pause = Kit.Obj("Panel", anchor);
		// Resume is given the pause panel as its main.
		Btn<ResumeEvent>("Resume", pause, 0, 120, "Resume").GetComponent<ResumeEvent>().main = pause;
		Btn<RestartEvent>("Restart", pause, 0, 40, "Restart");
		// The same curtain and logo serve both main-menu buttons; each button also gets the panel
		// it sits in.
		MenuEvent(Btn<MainMenuEvent>("MainMenu", pause, 0, -40, "Main menu"), curtain, pause, logo);
		Btn<ShowTipsEvent>("ShowTips", pause, 0, -120, "Show tips");
		// In-game options: OptionsEvent swaps the pause menu for the volume sliders, OK and Cancel swap back.
		GameObject opt = Kit.Obj("OptionsPanel", anchor);
		OptionsOkButton ok = Btn<OptionsOkButton>("OK", opt, -120, -120, "OK").GetComponent<OptionsOkButton>();
		ok.music = Menus.Slider("MusicSlider", opt, 120, true);
		ok.fx = Menus.Slider("EffectsSlider", opt, 60, false);
		ok.optionsPanel = opt; ok.mainPanel = pause;
		OptionsCancelButton cancel = Btn<OptionsCancelButton>("Cancel", opt, 120, -120, "Cancel").GetComponent<OptionsCancelButton>();
		cancel.optionsPanel = opt; cancel.mainPanel = pause;
		OptionsEvent options = Btn<OptionsEvent>("Options", pause, 0, -200, "Options").GetComponent<OptionsEvent>();
		options.optionsPanel = opt; options.mainPanel = pause;
		opt.SetActive(false);
		pause.SetActive(false);
		Kit.Label("Loading", anchor, 0, -300, "Loading...").gameObject.SetActive(false);

		GameObject eg = Kit.Obj("EndGamePanel", anchor);
		// Twelve labels 30 apart, running from y 300 down to -30.
		Labels(eg, 0, 300, 0, -30, "TitleLabel", "TimeLabel", "BestTimeLabel", "StarTimeLabel", "ScoreLabel", "UnitsLabel", "EnemiesProduced",
			"EnemAttackLabel", "PlayerAttackLabel", "AttacksScoreLabel", "TimeScoreLabel", "UnitsScoreLabel");
		Kit.Label("AchieveLabel", Kit.Obj("AchievementsPanel", eg, 0, -100), 0, 0);
		GameObject bp = Kit.Obj("ButtonsPanel", eg, 0, -250);
		Btn<PlayNextLevel>("NextLevelButton", bp, 250, 0, "Next");
		Btn<RestartEvent>("Restart", bp, 0, 0, "Restart");
		MenuEvent(Btn<MainMenuEvent>("MainMenu", bp, -250, 0, "Main menu"), curtain, eg, logo);
		eg.SetActive(false);

		GameObject top = Kit.Obj("TopAnchor", cam, 0, 384, 100);
		Kit.Label("Text", Kit.Obj("TipPanel", top, 0, -100), 0, 0);
		// The tip panel starts hidden along with its whole anchor.
		top.SetActive(false);
		return ui;
	}

	static void MenuEvent(GameObject b, GameObject curtain, GameObject panel, GameObject logo)
	{
		MainMenuEvent e = b.GetComponent<MainMenuEvent>();
		e.curtain = curtain;
		e.panel = panel;
		e.logo = logo;
	}
}
