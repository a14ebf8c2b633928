// Scenes Level11..Level20 (the Viking campaign), the skirmish maps and the multiplayer match of the console host.
// Levels 15, 17 and 19 are the standard fight of Levels.Build. Own buildings are Viking, the others Norman:
// the AI attacks only buildings of its own civilisation.
using UnityEngine;

public static partial class Levels
{
	//With the versus off, the last dialog starts the game (music, tips) at once.
	static void NoVersus()
	{
		Level.objectives.showVersus = false;
	}

	static void Enemy(string civ)
	{
		EngineHost.Find("EnemyController").GetComponent<EnemyController>().civilizationName = civ;
	}

	static Base Viking(string name, string tag, float x, float z, float count, string kind = "House")
	{
		return Level.AddBase(name, tag, x, z, count, kind, tag == "Player" ? "Viking" : "Norman");
	}

	//A wave spawner on the level root, off until the level's script starts it; waves of soldiers.
	static TDSpawner Spawner(string point, float x, float z, Foundation target, int waves, bool enemies = true)
	{
		TDSpawner s = Level.root.AddComponent<TDSpawner>();
		s.enabled = false;
		s.asEnemies = enemies;
		s.spawnPoint = Kit.Obj(point, Level.root, x, 0, z).transform;
		s.target = target;
		s.waveDelay = 20;
		s.waves = new TDWave[waves];
		for (int i = 0; i < waves; i++)
			s.waves[i] = new TDWave { wavePrefab = Level.soldier, minCount = 3 + i, maxCount = 5 + i, particleSpawn = Level.puff, waveSound = Kit.Clip("Wave") };
		return s;
	}

	// The druid: dialogs 0..3, his spell sends a wave at the hut; its capture brings dialogs 5, 6 and the real start.
	// The neutral buildings are Viking, so the AI (already on after the versus) leaves them alone meanwhile.
	static void Level11(GameObject root)
	{
		Enemy("Norman");
		Viking("VikingHouse", "Player", 3, 0, 12);
		Level.AddBase("House", "Neutral", 8, 4, 5, "House", "Viking");
		Level.AddFarm("Farm", "Neutral", 8, -3, 3, "Viking");
		Viking("NormanHouse", "Enemy", 17, 1, 10);
		Base hut = Level.AddBase("Hut", "Neutral", 25, 1, 3, "House", "Viking");
		Level.Objectives();
		Vikings_Level1 v = root.AddComponent<Vikings_Level1>();
		v.towerA = Level.AddTower("NormanTower", "Neutral", 12, 3, 5, 5, "Norman");
		v.towerB = Level.AddTower("NormanFort", "Enemy", 15, -2, 6, 5, "Norman");
		v.towerA.canAttack = v.towerB.canAttack = false;
		v.wizard = Tip("Wizard", 30, 3, "Druid").gameObject;
		v.wizard.AddComponent<Animation>();
		v.wizard.SetActive(false);
		v.spawnPrefab = Level.Effect("Spell");
		v.timer = Level.Hint("SpellHint", 28, 1, "The druid calls warriors: they take the hut", false);
		Spawner("SpawnPoint", 29, 2, hut, 1, false).waves[0].power = 1;
	}

	// House1 and House2 wait for the barracks (or their own capture) before they can attack.
	static void Level12(GameObject root)
	{
		Enemy("Norman");
		Viking("VikingHouse", "Player", 0, 0, 12);
		Vikings_level2 v = root.AddComponent<Vikings_level2>();
		v.House1 = Viking("House1", "Player", 0, 4, 6);
		v.House2 = Viking("House2", "Neutral", 5, -2, 4);
		v.House1.canAttack = v.House2.canAttack = false;
		Viking("VikingBarraks", "Neutral", 5, 3, 5, "Barraks");
		Viking("NormanHouse", "Enemy", 10, 0, 10);
	}

	// The cavalry's first capture brings the new-unit panel.
	static void Level13(GameObject root)
	{
		Enemy("Norman");
		Viking("VikingHouse", "Player", 0, 0, 12);
		Viking("VikingCalvary", "Neutral", 5, 3, 5, "Cavalry");
		Level.AddFarm("Farm", "Neutral", 5, -2, 3, "Norman");
		Viking("NormanHouse", "Enemy", 10, 0, 10);
		root.AddComponent<Viking_level3>();
		NewUnit("Rider", "Cavalry", "Cavalry", "Far bases", "Nothing");
	}

	// Survival: only the waves attack; take every Norman and neutral building before they end.
	static void Level14(GameObject root)
	{
		Enemy("Norman");
		Base home = Viking("VikingHouse", "Player", 0, 0, 15);
		Viking("House", "Neutral", 5, 3, 5);
		Viking("NormanCalvary", "Neutral", 5, -2, 5, "Cavalry");
		Viking("NormanHouse", "Enemy", 10, 0, 10);
		NoVersus();
		Level.EndsByScript(true, false);
		root.AddComponent<Viking_level4>();
		Spawner("SpawnPoint", 12, 6, home, 3);
	}

	// The barrack attacks once a VikingBarraks is taken.
	static void Level16(GameObject root)
	{
		Enemy("Norman");
		Viking("VikingHouse", "Player", 0, 0, 12);
		Base barrack = Viking("Barrack", "Player", 0, 4, 8, "Barraks");
		barrack.canAttack = false;
		Viking("VikingBarraks1", "Neutral", 5, 3, 5, "Barraks");
		Viking("VikingBarraks2", "Neutral", 5, -2, 5, "Barraks");
		Viking("NormanHouse", "Enemy", 10, 0, 10);
		root.AddComponent<Vikings_level6>().barrack = barrack;
	}

	// A unit of the tap defence: layer 11 takes Vikings_level8's taps.
	static GameObject TapUnit(string name, float power)
	{
		GameObject u = EngineHost.MakePrefab(name);
		u.layer = 11;
		u.AddComponent<NavMeshAgent>().speed = 1.5f;
		u.AddComponent<ITDUnit>().power = power;
		Kit.Box(u, 1, 1, 1).center = new Vector3(0, 0.5f, 0);
		Kit.Rend(u, name);
		Kit.Text3d("Label", u, new Vector3(0, 1.5f, 0), name);
		return u;
	}

	// Tap defence: the scout (tap it to start the waves), then raiders walk at the village; taps drain them.
	// A unit at the target, or at the palisade, loses; the end of the waves wins. A patrol loops its points.
	// The scout is a prefab of its own, so the host's paths tell it from the raiders.
	static void Level18(GameObject root)
	{
		Viking("VikingVillage", "Player", 5, -5, 10);
		NoVersus();
		Level.EndsByScript(true, true);
		GameObject raider = TapUnit("Raider", 1);
		Transform target = Kit.Obj("Target", root, 5, 0, -2.5f).transform;
		GameObject palisade = Kit.Obj("Palisade", root, 5, 1, -2.9f);
		Kit.Box(palisade, 3, 1.4f, 0.6f).isTrigger = true;
		palisade.AddComponent<TouchAndLoose>();

		ITDSpawner s = root.AddComponent<ITDSpawner>();
		s.enabled = false;
		s.target = target;
		s.particles = Level.puff;
		s.spawnClip = Kit.Clip("Horn");
		s.centralPoint = Kit.Obj("CentralPoint", root, 5, 0, 9).transform;
		s.points = new Transform[6];
		for (int i = 0; i < 6; i++)
			s.points[i] = Kit.Obj("Point" + (i + 1), root, 2 * i, 0, 9).transform;
		s.waves = new[] { new ITDWave { prefab = raider, maxCount = 3, power = 1, speedIncrease = 0.1f }, new ITDWave { prefab = raider, maxCount = 3, power = 2, speedIncrease = 0.2f } };
		root.AddComponent<ITDAngel>();

		Vikings_level8 v = root.AddComponent<Vikings_level8>();
		v.unitPrefab = TapUnit("Scout", 2);
		v.tap = Tip("TapHint", 0, 0, "Tap it!").gameObject;
		v.tap.SetActive(false);
		v.particles = Level.puff;
		v.spawnPoint = s.centralPoint;
		v.target = target;
		v.smoke = Level.Effect("Smoke");
		v.popClip = Kit.Clip("Pop");

		PathFollow patrol = Kit.Obj("Patrol", root, -2, 0, 2).AddComponent<PathFollow>();
		patrol.gameObject.AddComponent<NavMeshAgent>().speed = 2;
		patrol.points = new[] { Kit.Obj("Patrol1", root, -2, 0, 2).transform, Kit.Obj("Patrol2", root, -2, 0, 7).transform, Kit.Obj("Patrol3", root, 1, 0, 5).transform };
		Kit.Text3d("Flag", patrol.gameObject, new Vector3(0, 2, 0), "Patrol");
	}

	// The last battle: two wave spawners join the Normans; the next scene (Level21) is the final scene.
	// No objective dialog, so GAME_STARTED comes once (after the versus) and each spawner starts once.
	static void Level20(GameObject root)
	{
		Enemy("Norman");
		Level.Objectives();
		Base home = Viking("VikingHouse", "Player", 0, 0, 15);
		Base calvary = Viking("VikingCalvary", "Player", 0, 4, 8, "Cavalry");
		Viking("House", "Neutral", 5, 3, 5);
		Viking("NormanHouse", "Enemy", 10, 0, 12);
		Viking("NormanCalvary", "Enemy", 10, 4, 8, "Cavalry");
		Level.AddTower("NormanTower", "Enemy", 7, -2, 6, 5, "Norman");
		Spawner("NorthPoint", 2, 12, calvary, 2);
		Spawner("EastPoint", 14, -3, home, 2);
		root.AddComponent<Vikings_level10>();
	}

	//A skirmish map of Menus.Skirmishes[i]: no dialogs, no next level; the first has the player's altar.
	public static void Skirmish(int i)
	{
		string[] s = Menus.Skirmishes[i];
		string own = s[1].TrimEnd('s'), other = s[2].TrimEnd('s');
		GameObject root = Level.Common(s[0]);
		Enemy(other);
		Level.Objectives();
		Level.end.isSkirmish = true;
		Level.AddBase(own + "House", "Player", 0, 0, 12, "House", own);
		Level.AddBase(own + "Calvary", "Player", 0, 4, 6, "Cavalry", own);
		Level.AddBase("House", "Neutral", 5, 3, 5, "House", other);
		Level.AddFarm("Farm", "Neutral", 5, -2, 3, other);
		Level.AddTower("Tower", "Neutral", 7, 1, 5, 5, other);
		Level.AddBase(other + "House", "Enemy", 10, 0, 12, "House", other);
		Level.AddBase(other + "Calvary", "Enemy", 10, 4, 6, "Cavalry", other);
		if (i == 0)
			Level.AddMagic("Altar", 0, -4);
		Level.Go();
	}

	//The multiplayer match (no AI; building names are the message ids): its root takes the messages, e.g.
	//`send Match11 GameLoaded`, `send Match11 Attack NormanHouse:House:10:5`. The name must be five letters and a number (ShowVersus).
	public static void Multiplayer(string scene)
	{
		GameObject root = Level.Common(scene);
		Level.player.isMultiplayer = true;
		Level.Objectives();
		Level.objectives.autoStart = false;
		Level.objectives.showVersus = false;
		Foundation[] all = {
			Viking("VikingHouse", "Player", 0, 0, 10), Viking("VikingCalvary", "Player", 0, 4, 6, "Cavalry"),
			Viking("House", "Neutral", 5, 3, 5), Level.AddFarm("Farm", "Neutral", 5, -1, 3, "Norman"),
			Viking("NormanHouse", "Enemy", 10, 0, 10), Viking("NormanCalvary", "Enemy", 10, 4, 6, "Cavalry") };
		//Entry points untagged, as before any capture: MultiplayerSetup's mirror looks for "EnterPoint" under every tagged object.
		foreach (Foundation f in all)
		{
			f.customGlobalID = f.name;
			f.transform.Find("EnterPoint").gameObject.tag = "Untagged";
		}
		root.AddComponent<MultiplayerSetup>();
		root.AddComponent<MultiplayerAutomator>();
		Level.Go();
	}
}

// Stands in for the network plug-in's match start (a lobby object carries it): `send PATH Match host:Alias`
// or `guest:Alias` sets the match state MultiplayerSetup reads and loads the match.
public class MatchStandIn : MonoBehaviour
{
	public string level;

	void Match(string data)
	{
		string[] p = (data ?? "host").Split(':');
		MultiplayerListener.isMatchStarted = true;
		MultiplayerListener.isPlayer = p[0] != "guest";
		MultiplayerListener.otherPlayerAlias = p.Length > 1 ? p[1] : "Rival";
		PlayerController.CleanUp();
		CoverScripts.DeleteMusic();
		Application.LoadLevel(level);
	}
}
