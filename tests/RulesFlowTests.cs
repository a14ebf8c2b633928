// The rules the in-level jobs rest on: AI choice, end screen, next level, hints, network messages.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesFlowTests : GameTest
{
	/// <summary>
	/// Path of the end-of-game panel inside the spawned UI.
	/// </summary>
	const string End = "newUI(Clone)/Camera/Anchor/EndGamePanel/";

	static AttackableBase B(string name) { return Find("Level15/" + name).GetComponent<AttackableBase>(); }

	[Fact]
	public void AIPicksFullestSourceAndTargetByCivilisationHardListThenWeakestNearest()
	{
		Load("Level15");
		// The same expectations must hold for each of the three AIs, so the counts and names are
		// reset at the top of each pass.
		foreach (AIInterface ai in new AIInterface[] { new EasyAI(), new MediumAI(), new HardAI() })
		{
			B("NormanHouse").count = 10;
			B("VikingHouse").count = 20; B("House").count = 5;
			B("VikingHouse").civilizationName = "Viking";
			// Only NormanHouse is expected as a source, with the value 75, although VikingHouse
			// holds more troops.
			Dictionary<AttackableBase, float> src = ai.SelectSources(BaseManager.bases);
			Assert.Equal(75, src[B("NormanHouse")]);
			Assert.Single(src);
			AttackableBase[] none = new AttackableBase[0], hard = { B("NormanHouse"), B("House") };
			ai.SetCivilizationName("Viking");
			// With the AI set to Viking, the house named Viking is chosen ahead of the hard list.
			Assert.Equal(B("VikingHouse"), ai.SelectTarget(hard, BaseManager.bases, src));
			B("VikingHouse").civilizationName = "Norman";
			B("VikingHouse").count = 2;
			// Once no house matches the AI's civilisation, the first hard-list entry that is a
			// valid target, House, is chosen.
			Assert.Equal(B("House"), ai.SelectTarget(hard, BaseManager.bases, src));
			ai.SetCivilizationName("Egypt");
			Assert.Equal(B("House"), ai.SelectTarget(hard, BaseManager.bases, src));
			// With an empty hard list the weaker house is chosen: VikingHouse with 2 over House
			// with 5.
			Assert.Equal(B("VikingHouse"), ai.SelectTarget(none, BaseManager.bases, src));
			B("VikingHouse").count = B("House").count = 3;
			// At equal counts of 3, VikingHouse is expected to win, which the test name ties to
			// nearness.
			Assert.Equal(B("VikingHouse"), ai.SelectTarget(none, BaseManager.bases, new Dictionary<AttackableBase, float> { { B("VikingHouse"), 75 } }));
		}
	}

	// Ends a round of Level15 with the given counters after the given seconds.
	static void Finish(bool win, float seconds, int units, int enemies, int playerAttacks, int enemyAttacks)
	{
		Time.timeScale = 1;
		Load("Level15");
		Do("wait 0.1");
		HUD hud = PlayerController.GetHud();
		// Moves the start time back so that the elapsed time read at the end equals the given
		// seconds.
		hud.startTime = System.DateTime.Now - System.TimeSpan.FromSeconds(seconds);
		PlayerController.unitsCount = units; PlayerController.enemiesCount = enemies;
		PlayerController.playerAttacks = playerAttacks; PlayerController.enemyAttacks = enemyAttacks;
		// The ideal time of one minute is one of the score conditions.
		Level.end.idealTime = "1:00";
		if (win) hud.GameWon(); else hud.GameLoss();
		Do("wait 1.5");
	}

	[Fact]
	public void EndScreenScoresStrictWinsAndKeepsBestTime()
	{
		Preferences.SetLong("Level15_best", System.TimeSpan.FromSeconds(30).Ticks);
		// 45 seconds with equal units of 5 and 5 earns one smiley, so a tie on units does not
		// score. The stored best of 30 seconds is kept.
		Finish(true, 45, 5, 5, 1, 3);
		Assert.Equal(":):(:(", Text(End + "ScoreLabel"));
		Assert.Equal("00:30", Text(End + "BestTimeLabel"));
		Assert.Equal(1, Preferences.GetLong("Level15_score", -1));
		// A faster 20 seconds with more units and more attacks scores 3 and replaces the best
		// time.
		Finish(true, 20, 6, 5, 3, 1);
		Assert.Equal(":):):)", Text(End + "ScoreLabel"));
		Assert.Equal("00:20", Text(End + "BestTimeLabel"));
		Assert.Equal(3, Preferences.GetLong("Level15_score", -1));
		// A loss shows three frowns but leaves the stored score at 3.
		Finish(false, 10, 6, 5, 3, 1);
		Assert.Equal(":(:(:(", Text(End + "ScoreLabel"));
		Assert.Equal(3, Preferences.GetLong("Level15_score", -1));
	}

	[Fact]
	public void NextLevelCountsOnAndLossLowersDifficultyAndReplays()
	{
		Finish(true, 10, 0, 0, 0, 0);
		Do("tap " + End + "ButtonsPanel/NextLevelButton", "wait 1");
		// After a win the next-level button loads Level16.
		Assert.Equal("Level16", Application.loadedLevelName);
		Finish(false, 10, 0, 0, 0, 0);
		Do("tap " + End + "ButtonsPanel/NextLevelButton", "wait 1");
		// After a loss the same button stores difficulty -1 (9 would mean the key was never
		// written) and reloads Level15.
		Assert.Equal(-1, Preferences.GetLong("difficulty", 9));
		Assert.Equal("Level15", Application.loadedLevelName);
	}

	[Fact]
	public void DifficultyHintsFollowStoredDifficulty()
	{
		foreach (long d in new long[] { -1, 0, 1, 2, 7 })
		{
			Preferences.SetLong("difficulty", d);
			DifficultyManager.ReadDifficulty();
			// The flag hint is expected for difficulties -1, 0 and 1, but not for 2 or 7.
			Assert.Equal(d < 2 || d == 7 ? d != 7 : false, DifficultyManager.ShowFlag);
			// The path hint is expected only below 1.
			Assert.Equal(d < 1, DifficultyManager.ShowPath);
		}
	}

	[Fact]
	public void MalformedNetworkMessagesAreIgnored()
	{
		Load("Match11");
		float house = Find("Match11/House").GetComponent<AttackableBase>().count;
		// Each message has a missing part, a non-numeric value or an unknown base. None may change
		// House's count or side, or log an error.
		foreach (string m in new[] { "Attack NormanHouse:House:x:5", "Attack NormanHouse:House:5", "Attack Nobody:House:5:5", "Upgrade Nobody",
			"SetAttackingPower House", "SetAttackingPower House:x", "BaseChanged House", "BaseChanged House:x", "BaseChanged Nobody:3", "Pump House", "Pump House,x:Nobody,4" })
			Do("send Match11 " + m);
		Assert.Equal(house, Find("Match11/House").GetComponent<AttackableBase>().count);
		Assert.Equal("Neutral", Find("Match11/House").tag);
		Assert.Empty(EngineHost.Errors);
		// With valid values the house is expected to change side to Enemy and take the count of 4.
		Do("send Match11 Pump House,x:House,7", "send Match11 BaseChanged House:4");
		Assert.Equal("Enemy", Find("Match11/House").tag);
		Assert.Equal(4, Find("Match11/House").GetComponent<AttackableBase>().count);
	}
}
