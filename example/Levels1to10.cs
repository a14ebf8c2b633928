// Scenes Level1..Level20 of the console host: the common level plus each level's own script and the
// objects its fields name. Levels 1..10 are here; Level11..Level20 are in Levels11to20.cs.
using UnityEngine;

public static partial class Levels
{
	// Builds scene "Level{n}"; numbers without a script of their own get the standard fight.
	public static void Build(int n)
	{
		GameObject root = Level.Common("Level" + n);
		switch (n)
		{
			case 1: Level1(root); break;
			case 2: Level2(root); break;
			case 3: Level3(root); break;
			case 4: Level4(root); break;
			case 5: Level5(root); break;
			case 6: Level6(root); break;
			case 7: Level7(root); break;
			case 8: Level8(root); break;
			case 9: Level9(root); break;
			case 10: Level10(root); break;
			case 11: Level11(root); break;
			case 12: Level12(root); break;
			case 13: Level13(root); break;
			case 14: Level14(root); break;
			case 16: Level16(root); break;
			case 18: Level18(root); break;
			case 20: Level20(root); break;
			default: Level.Standard(n > 10 ? "Viking" : "Greek", n > 10 ? "Norman" : "Egypt"); break;
		}
		Level.Go();
	}

	static TextMesh Tip(string name, float x, float z, string text)
	{
		return Kit.Text3d(name, Level.root, new Vector3(x, 3, z), text);
	}

	// What the new-unit panel shows (EndGameHandler's fields).
	static void NewUnit(string unit, string producedOn, string reqs, string efficient, string costs)
	{
		EndGameHandler e = Level.end;
		e.unitPic = Kit.Tex(unit);
		e.unitName = unit;
		e.producedOn = producedOn;
		e.reqs = reqs;
		e.efficient = efficient;
		e.costs = costs;
	}

	// Tutorial: no objective dialogs (its own chain starts at GAME_STARTED, after the versus); it ends the round itself.
	static void Level1(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 12);
		Level.AddBase("House", "Neutral", 5, 2, 4);
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 8, "House", "Egypt");
		Level.Objectives();
		Level.EndsByScript(true, true);
		Tutorial t = root.AddComponent<Tutorial>();
		t.tipsPrefab = Level.UIPrefab("UpgradeTips", "Upgrade: 5 troops and 5 coins. The horse sends all troops as one Trojan horse.");
		t.tapTip = Tip("TapTip", 0, 0, "Tap your base").gameObject;
		t.attackTip = Tip("AttackTip", 5, 2, "Now tap this house to attack it").gameObject;
		t.attackEnemyTip = Tip("AttackEnemyTip", 10, 0, "The enemy!").gameObject;
	}

	static void Level2(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 12);
		Level.AddBase("GreekCalvary", "Neutral", 5, 3, 6, "Cavalry");
		Level.AddFarm("Farm", "Neutral", 5, -2, 3);
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 10, "House", "Egypt");
		Level.Objectives("Level2_title1", "Level2_m1", "Level2_title2", "Level2_m2");
		root.AddComponent<Level2>().timer = Level.Hint("CavalryHint", 5, 3, "Capture the cavalry");
		Kit.Obj("Spoiler", root).AddComponent<Spoiler>().text = "Riders reach far bases fast: send them at the Egyptians' house.";
		NewUnit("Rider", "Cavalry", "Cavalry", "Far bases", "Nothing");
		Level.end.showAchievement = true;
		Level.end.achievementMessage = "Own this!";
		Level.end.achievementCode = "own_this";
	}

	// The win waits for the cavalry's upgrade; farm, coin and upgrade hints come and go.
	static void Level3(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 12);
		Base calvary = Level.AddBase("GreekCalvary", "Player", 1, 4, 8, "Cavalry");
		Level.AddFarm("Farm", "Neutral", 5, -2, 3);
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 6, "House", "Egypt");
		Level.Objectives("Level3_title1", "Level3_m1", "Level3_title2", "Level3_m2");
		Level.EndsByScript(true, false);
		Level.setup.coinCount = 4;
		Level3 l = root.AddComponent<Level3>();
		l.timer1 = Level.Hint("FarmHint", 5, -2, "Capture the farm");
		l.timer2 = Level.Hint("UpgradeHint", 1, 4, "Upgrade the cavalry", false);
		l.timer3 = Level.Hint("CoinHint", 5, -1, "Tap the coin", false);
		l.calvary = calvary;
		l.arrow = Level.Arrow("Arrow", 1, 4);
	}

	static void Level4(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 12);
		Level.AddBase("GreekHouse_Magic", "Neutral", 5, 3, 6, "House_Magic");
		Level.AddFarm("Farm", "Neutral", 5, -2, 3);
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 10, "House", "Egypt");
		Level.Objectives("Level4_title1", "Level4_m1", "Level4_title2", "Level4_m2");
		root.AddComponent<Level4>().timer = Level.Hint("MagicHint", 5, 3, "Capture the magic house");
	}

	// The altar: the new-unit panel first, then the altar's dialog and tips, then the objectives.
	static void Level5(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 20);
		Magic altar = Level.AddMagic("Altar", 0, 4);
		for (int i = 0; i < 3; i++)
		{
			GameObject group = Kit.Obj("Cavalry" + (i + 1), root);
			Base c = Level.AddBase("EgyptCavalry", "Enemy", 5, 5 - 4 * i, 3, "Cavalry", "Egypt");
			c.transform.parent = group.transform;
			Kit.Obj("Marker", c.gameObject, 0, 4, 0).AddComponent<ArrowAnimator>();
		}
		Level.AddBase("EgyptHouse", "Enemy", 10, 1, 6, "House", "Egypt");
		Level.Objectives("Level5_title1", "Level5_m1");
		Level.objectives.startWithNewUnit = true;
		Level.objectives.autoStart = false;
		Level5 l = root.AddComponent<Level5>();
		l.wizard = Tip("Wizard", -1.5f, 4, "Wizard").gameObject;
		l.magic = altar;
		l.arrow = Level.Arrow("Arrow", 0, 4);
		l.arrow.SetActive(false);
		l.tipPrefab = Level.UIPrefab("MagicTips", "Select the altar, choose a power, tap a base: 2 coins a spell.");
		NewUnit("Wizard", "Altar", "2 coins", "Any base", "2 coins");
	}

	// The special unit: a twice-upgraded base about to be full.
	static void Level6(GameObject root)
	{
		Base b = Level.AddBase("GreekHouse", "Player", 0, 0, 27);
		b.isUpgradeA = b.isUpgradeB = true;
		Level.AddBase("House", "Neutral", 5, 3, 5);
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 12, "House", "Egypt");
		root.AddComponent<Level6>();
	}

	// Level3o wins at 7 own bases (towers left out); ConquestTower watches the neutral Greek tower (nothing hides it from the camera).
	static void Level7(GameObject root)
	{
		Level.AddBase("GreekHouse", "Player", 0, 0, 14);
		Level.AddBase("GreekCalvary", "Player", 0, 4, 8, "Cavalry");
		Level.AddBase("House", "Neutral", 4, -2, 4);
		Level.AddBase("Village", "Neutral", 4, 5, 4);
		Level.AddBase("Farmstead", "Neutral", 7, -3, 4);
		Level.AddBase("EgyptHouse", "Enemy", 11, 0, 8, "House", "Egypt");
		Level.AddBase("EgyptCavalry", "Enemy", 11, 5, 6, "Cavalry", "Egypt");
		Level.AddTower("GreekTower", "Neutral", 7, 2, 6, 3);
		Level.EndsByScript(true, false);
		root.AddComponent<Level3o>();
		GameObject p = Kit.Obj("Particles", root, 7, 3, 2);
		p.AddComponent<ParticleEmitter>();
		root.AddComponent<ConquestTower>().particles = p;
	}

	// Tower defence: waves walk at the house; losing it loses, the win waits for the last wave's units.
	static void Level8(GameObject root)
	{
		Base home = Level.AddBase("GreekHouse", "Player", 0, 0, 15);
		Level.AddTower("GreekTower", "Player", 3, 1.5f, 5, 5);
		Level.Objectives("Level8_title1", "Level8_m1", "Level8_title2", "Level8_m2");
		Level.objectives.canSkip = true;
		Level.EndsByScript(true, true);
		TDSpawner s = root.AddComponent<TDSpawner>();
		s.enabled = false;
		s.spawnPoint = Kit.Obj("SpawnPoint", root, 12, 0, 0).transform;
		s.target = home;
		s.waveDelay = 5;
		s.waves = new TDWave[3];
		for (int i = 0; i < 3; i++)
			s.waves[i] = new TDWave { wavePrefab = Level.soldier, minCount = 2, maxCount = 4, particleSpawn = Level.puff, waveSound = Kit.Clip("Wave") };
		root.AddComponent<Level8>().spawner = s;
	}

	static void Level9(GameObject root)
	{
		Level.Standard();
		Level.AddTower("EgyptTower", "Enemy", 8, 4, 6, 4, "Egypt");
		root.AddComponent<TowerDisabler>();
	}

	// The walls: only the Trojan horse breaks them; Egypt's bases can't be attacked while they stand.
	static void Level10(GameObject root)
	{
		Base[] own = { Level.AddBase("GreekHouse", "Player", 0, 0, 27), Level.AddBase("House", "Neutral", 3, 4, 4) };
		own[0].isUpgradeA = own[0].isUpgradeB = true;
		Gates g = Level.AddGates("Gates", "Enemy", 6, 0, 10);
		g.allowedAttacker = "Tank";	// only the Trojan horse breaks the walls
		Level.AddBase("EgyptHouse", "Enemy", 10, 0, 10, "House", "Egypt");
		Level.AddBase("EgyptCavalry", "Enemy", 10, 4, 8, "Cavalry", "Egypt");
		PreventAttack pa = root.AddComponent<PreventAttack>();
		pa.gates = g.transform.Find("door/door_a").gameObject;
		foreach (Base b in own)
			b.attackEvent = pa;
		Level10 l = root.AddComponent<Level10>();
		l.vanish1 = Tip("Road1", 8, 0, "The road is open").gameObject;
		l.vanish2 = Tip("Road2", 8, 4, "The city lies ahead").gameObject;
		l.vanish1.SetActive(false);
		l.vanish2.SetActive(false);
		Level.setup.forceNextLevel = "intro2";
	}
}
