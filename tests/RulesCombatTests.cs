// The rules the fights rest on: hits, captures, counts, upgrades, special units, the camera's limit.
using UnityEngine;
using Xunit;

public class RulesCombatTests : LevelTest
{
	/// <summary>
	/// Path of the soldier side panel under the UI root, shared by the upgrade and hero taps below.
	/// </summary>
	const string panel = UI + "RightAnchor/SoldierPanel/";

	/// <summary>
	/// Spawns a fresh soldier from the level's soldier prefab, sets its side and power, and calls
	/// Process on the target directly. The outcome therefore depends only on these two values and
	/// the target's state, not on any walking or collision.
	/// </summary>
	static void Hit(bool isEnemy, float power, AttackableBase target)
	{
		HitAndGo h = ((GameObject)Object.Instantiate(Level.soldier)).GetComponent<HitAndGo>();
		h.isEnemy = isEnemy;
		h.power = power;
		h.Process(target);
	}

	[Fact]
	public void HitDamagesOtherSidesByPowerLessArmourAndReinforcesItsOwn()
	{
		Open("Level2");
		Base own = Get<Base>("Level2/GreekHouse"), neutral = Get<Base>("Level2/GreekCalvary"), enemy = Get<Base>("Level2/EgyptHouse");
		Hit(false, 4, enemy);
		// The expected enemy count is 10 less 0.3 less 3.2, which is 6.5. The later hit from the
		// enemy's own side raises it by the full power of 4, to 10.5.
		Assert.Equal(10 - 0.3f - 3.2f, enemy.count, 3);
		Hit(false, 4, own);
		// A friendly hit adds the full power. An enemy hit on the same house is expected to take
		// it from 16 down to 12.5, a loss of 3.5.
		Assert.Equal(16, own.count, 3);
		Hit(false, 4, neutral);
		Assert.Equal(2, neutral.count, 3);
		Hit(true, 4, own);
		Assert.Equal(12.5f, own.count, 3);
		Hit(true, 4, enemy);
		Assert.Equal(10.5f, enemy.count, 3);
		// Armour far above the power: the expected count stays at 10.5, so the hit must neither
		// lower nor raise it.
		enemy.armor = 100;
		enemy.additionalArmor = 100;
		Hit(false, 4, enemy);
		Assert.Equal(10.5f, enemy.count, 3);
	}

	[Fact]
	public void CaptureChangesSideAndRestartsAtOneOnlyForTheAllowedAttacker()
	{
		Open("Level2");
		Base b = Get<Base>("Level2/EgyptHouse");
		GameObject enter = Find("Level2/EgyptHouse/EnterPoint");
		// Only an attacker named "Tank(Clone)" may take this house from the player's side. The
		// soldier's -20 is expected to leave the count at 10.
		b.allowedAttacker = "Tank(Clone)";
		b.Affect("Soldier(Clone)", "Greek", -20, "Player", 9, true);
		Assert.Equal(10, b.count);
		b.Affect("Soldier(Clone)", "Egypt", 2, "Enemy", 10, false);
		Assert.Equal(12, b.count);
		// A capture moves the tag to the house and its enter point, sets the enter point's layer
		// to 9, and restarts the count at 1, shown as "01".
		b.Affect("Tank(Clone)", "Greek", -20, "Player", 9, true);
		Assert.Equal("Player", b.tag);
		Assert.Equal("Player", enter.tag);
		Assert.Equal(9, enter.layer);
		Assert.Equal(1, b.count);
		Assert.Equal("01", Text("Level2/EgyptHouse/Flag/Counter"));
		Assert.Contains(EventsEnum.BASE_WIN, events);
		// The flag material and the sound are checked only after a wait, because they are expected
		// to follow the capture later rather than at once.
		Do("wait 1");
		Assert.Equal("EgyptPlayerFlagMaterial", b.flag.renderer.sharedMaterial.name);
		Assert.True(Heard("BaseWon"));
		b.Affect("Soldier(Clone)", "Greek", 3, "Player", 9, true);
		Assert.Equal(4, b.count);
		// The enemy's soldier takes the house back with -5 from 4. The count restarts at 1 and the
		// enter layer becomes 10.
		b.Affect("Soldier(Clone)", "Egypt", -5, "Enemy", 10, false);
		Assert.Equal("Enemy", b.tag);
		Assert.Equal(10, enter.layer);
		Assert.Equal(1, b.count);
		Assert.Contains(EventsEnum.BASE_LOSE, events);
		Do("wait 0.1");
		Assert.True(Heard("BaseLost"));
	}

	[Fact]
	public void CountStaysInZeroToMaxShowsTwoDigitsAndRaisesTheFlagAtTheCap()
	{
		Open("Level6");
		Base b = Get<Base>("Level6/GreekHouse"), plain = Get<Base>("Level6/House");
		const string counter = "Level6/GreekHouse/Flag/Counter";
		// The counter shows the count cut down to whole units and padded to two digits, so 7.9
		// shows "07".
		b.Count = 7.9f;
		Assert.Equal("07", Text(counter));
		b.Count = 12.5f;
		Assert.Equal("12", Text(counter));
		// 0.6 is expected to be stored as 0, not only shown as 0.
		b.Count = 0.6f;
		Assert.Equal(0, b.count);
		Assert.Equal("00", Text(counter));
		// 40 is clamped to the cap of 30. Reaching the cap on an upgraded house raises the hero
		// flag and records SPECIAL_UNIT_READY.
		b.Count = 40;
		Assert.Equal(30, b.count);
		Assert.Equal("30", Text(counter));
		Assert.True(b.hero_flag.activeSelf);
		Assert.Contains(EventsEnum.SPECIAL_UNIT_READY, events);
		b.Count = 29;
		Assert.False(b.hero_flag.activeSelf);
		// Without upgrade B, or on a plain house, reaching the cap does not raise the hero flag.
		b.isUpgradeB = false;
		b.Count = 40;
		Assert.False(b.hero_flag.activeSelf);
		plain.Count = 40;
		Assert.Equal(30, plain.count);
		Assert.False(plain.hero_flag.activeSelf);
	}

	[Fact]
	public void UpgradeNeedsFiveTroopsAndFiveCoinsThenRaisesB()
	{
		Play("Level15", quiet: true);
		// Growth is off so that the counts set here stay fixed through the waits inside Upgrade.
		PlayerController.GetInstance().canGrow = false;
		Base b = Get<Base>("Level15/VikingHouse");
		// Four coins is too few: nothing is spent and upgrade A is not granted.
		PlayerController.Coins = 4;
		Upgrade();
		Assert.Equal(4, PlayerController.Coins);
		Assert.False(b.isUpgradeA);
		PlayerController.Coins = 10;
		// Enough coins but only 4 troops: again nothing changes.
		b.Count = 4;
		Upgrade();
		Assert.Equal(10, PlayerController.Coins);
		Assert.Equal(4, b.count);
		Assert.False(b.isUpgradeA);
		b.Count = 5;
		Upgrade();
		// The 5 troops are spent on the first upgrade, leaving the count at 0.
		Assert.Equal(0, b.count);
		Assert.True(b.isUpgradeA);
		b.Count = 5;
		Upgrade();
		// The two upgrades took the coins from 10 to 0.
		Assert.Equal(0, PlayerController.Coins);
		Assert.True(b.isUpgradeB);
		Assert.Equal(36, b.maxCount);
		Assert.Equal(20, b.additionalArmor);
		Do("wait 1");
		Assert.True(Shown("Level15/VikingHouse/UpgradeB"));
		// Frames are stepped until growth first lifts the count above 0, and the first growth is
		// expected to give 2.
		PlayerController.GetInstance().canGrow = true;
		while (b.count == 0)
			EngineHost.Step();
		Assert.Equal(2, b.count);
	}

	void Upgrade()
	{
		// Opens the house's panel, presses upgrade, then taps the ground to close the panel, so
		// the next call starts from a closed panel.
		Do("tap Level15/VikingHouse", "wait 0.3", "tap " + panel + "UpgradeButton", "tap Ground/Ground");
	}

	[Fact]
	public void HeroNeedsACoinAndSpendsIt()
	{
		Play("Level6", quiet: true);
		// Waits for the opening panel and closes it, so later taps reach the level.
		Do("wait 5", "tap " + UI + "BottomAnchor/Panel/CloseButton", "wait 0.5");
		// With no coins the horse choice is shown but the hero choice is hidden.
		PlayerController.Coins = 0;
		Do("tap Level6/GreekHouse", "wait 0.3");
		Assert.True(Shown(panel + "HorseCheckbox"));
		Assert.False(Shown(panel + "HeroCheckbox"));
		Do("tap Ground/Ground");
		PlayerController.Coins = 1;
		// With one coin the hero is sent at EgyptHouse. The coin is spent, the hero carries power
		// 12, and the house is emptied to "00".
		Do("tap Level6/GreekHouse", "wait 0.3", "tap " + panel + "HeroCheckbox", "tap Level6/EgyptHouse");
		Assert.Equal("$0", Text(UI + "TopLeftAnchor/Panel/Coins/Coins"));
		Assert.Equal(12f, EngineHost.Find("Hero(Clone)").GetComponent<Hero>().power, 3);
		Assert.Equal("00", Text("Level6/GreekHouse/Flag/Counter"));
	}

	[Fact]
	public void AltarCastsOnlyWhenReadyAndRetiresAfterMaxUse()
	{
		Play("Clash1", 0, quiet: true);
		PlayerController.Coins = 20;
		// Each round of two quick casts is expected to cost 2 coins in all. The 22-second wait
		// readies the altar for the next round.
		for (int cast = 1; cast <= 5; cast++)
		{
			Cast();
			Cast();
			Assert.Equal(20 - 2 * cast, PlayerController.Coins);
			Do("wait 22");
		}
		// After five rounds the altar icon and mana panel are gone, and a sixth cast costs
		// nothing, leaving the 10 coins.
		Assert.False(Shown("Clash1/Altar/Icon"));
		Assert.False(Shown(UI + "BottomAnchor/ManaPanel"));
		Cast();
		Assert.Equal(10, PlayerController.Coins);
	}

	[Fact]
	public void OverlappingLocksEndWithTheLastOne()
	{
		Open("Level2");
		Base b = Get<Base>("Level2/EgyptHouse");
		// The second 2-second lock starts 1 second into the first. At 2.5 seconds the house is
		// still locked, after the first lock's end, and it is free by 3.5 seconds.
		b.Block(2);
		Do("wait 1");
		b.Block(2);
		Do("wait 1.5");
		Assert.True(b.isBlocked);
		Do("wait 1");
		Assert.False(b.isBlocked);
	}

	void Cast()
	{
		Do("tap Clash1/Altar", "wait 0.3", "tap Clash1/EgyptianHouse");
	}

	[Fact]
	public void DraggingPansTheCameraOnlyInsideTheLimit()
	{
		Play("Level15", quiet: true);
		Transform cam = Camera.main.transform;
		// A leftward drag of 100 moves the camera to x 10. The larger drags are expected to stop
		// at the limits 17 and -7.
		Do("drag Ground/Ground -100 0");
		Assert.Equal(10, cam.position.x, 2);
		Do("drag Ground/Ground -2000 0");
		Assert.Equal(17, cam.position.x, 2);
		Do("drag Ground/Ground 4000 0");
		Assert.Equal(-7, cam.position.x, 2);
		float height = cam.position.y;
		// Vertical drags are expected to leave the height unchanged.
		Do("drag Ground/Ground 0 -100", "drag Ground/Ground 0 -100");
		Assert.Equal(height, cam.position.y, 2);
	}
}
