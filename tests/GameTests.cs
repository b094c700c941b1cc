/*
 * Plays the example through Host.Command, as a player would, and checks the printed screen lines
 * and the engine's state after each step. Launch boots a fresh Host, which clears PlayerPrefs and
 * time, so a saved level or unlock is set after it and before the scene that reads it loads. Play
 * goes on from the menu into a started round. Do returns only the last screen, List pulls one
 * named line out of it, and Win shoots every dinosaur and then waits until the level's result
 * shows.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, as in a player: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes and buttons as a player types commands.</summary>
public class GameTests
{
	Host host;

	/// <summary>
	/// Debug.Log writes to standard error, so this drops the player log, including the exceptions
	/// that Click and the loop catch.
	/// </summary>
	public GameTests() => Console.SetError(TextWriter.Null);

	/// <summary>A new run of the game: the engine and the game's statics as at launch.</summary>
	void Launch(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		// Boot resets only the engine's statics and PlayerPrefs, so this private static of
		// GameManager is set back to 1 by reflection before every run.
		typeof(GameManager).GetField("gunInfoShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		host = new Host(platform);
	}

	/// <summary>Plays the saved level from the menu and presses start.</summary>
	string Play(int level, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Launch(platform);
		// This is set after Launch, because Boot clears PlayerPrefs, and before the GamePlay1
		// load.
		PlayerPrefs.SetInt("level", level);
		return Do("GamePlayScene", "FirstStratingGame");
	}

	string Do(params string[] commands)
	{
		string screen = null;
		foreach (var command in commands)
			screen = host.Command(command);
		return screen;
	}

	/// <summary>A line of the last screen, such as the shown panels or buttons.</summary>
	static string[] List(string screen, string name) =>
		screen.Split('\n').Last(l => l.StartsWith(name + ": ")).Substring(name.Length + 2).Split(", ");

	static int Alive() => GameObject.FindGameObjectsWithTag("Enemy").Length;

	void Kill(GameObject dino)
	{
		dino.GetComponent<DamageManager>().ApplyDamage(100);
		host.Wait(Host.FrameTime);
	}

	string Win()
	{
		while (Alive() > 0)
			Do("shoot");
		// Each shot runs one frame. Then 1.1 seconds, or 55 frames, pass, which goes beyond the
		// point between 0.9 and 1.1 seconds where the clearing test sees the result panel appear.
		return Do("wait 1.1");
	}

	[Fact]
	public void PlayThenStartRunsTheFirstRound()
	{
		Launch();
		Do("GamePlayScene", "FirstStratingGame");
		var screen = Do("wait 3");
		Assert.Contains("== GamePlay1 | time scale 1 |", screen);
		Assert.Contains("helptext: \"Kill '2' Dinosaurs to complete Mission\"", screen);
		// 17 is level one's 20 seconds, taken from the times table, less the 3 waited.
		Assert.Contains("gametme: \"Time:17\"", screen);
		Assert.Contains("killLabel: \"Kills : 0/2\"", screen);
		Assert.Contains("dinosaurs alive: 2", screen);
		Assert.StartsWith("the FirstStratingGame button is not shown", Do("FirstStratingGame"));
	}

	[Fact]
	public void EachLevelWaitsFrozenWithItsMissionTimeAndTarget()
	{
		// These are the expected starting seconds for levels 1 to 10; the kill target is always
		// the level plus one.
		int[] times = { 20, 40, 40, 40, 40, 60, 60, 70, 70, 70 };
		for (int level = 1; level <= 10; level++)
		{
			Launch();
			PlayerPrefs.SetInt("level", level);
			var screen = Do("GamePlayScene", "wait 2");
			Assert.Contains("time scale 0", screen);
			Assert.Equal(new[] { "FirstStratingGame" }, List(screen, "buttons"));
			Assert.Contains($"helptext: \"Kill '{level + 1}' Dinosaurs to complete Mission\"", screen);
			screen = Do("FirstStratingGame");
			Assert.Contains($"gametme: \"Time:{times[level - 1]}\"", screen);
			Assert.Contains($"killLabel: \"Kills : 0/{level + 1}\"", screen);
		}
	}

	[Fact]
	public void GunNoticeShowsOnlyForALevelReachedWithNext()
	{
		Play(1);
		Win();
		Do("nextbtn", "FirstStratingGame");
		Win();
		// Reaching level three through nextbtn shows the M16 notice, but loading level three from
		// the menu leaves its panel hidden.
		Assert.Contains("gunInfo: \"M16 Gun is Unlocked\"", Do("nextbtn"));
		Assert.DoesNotContain("gunInfoImage", List(Play(3), "shown"));
	}

	[Fact]
	public void TimeDropsEachSecondAndKillsAreCounted()
	{
		Play(2);
		var screen = Do("wait 2", "shoot");
		Assert.Contains("gametme: \"Time:38\"", screen);
		Assert.Contains("killLabel: \"Kills : 1/3\"", screen);
		Assert.Contains("dinosaurs alive: 2", screen);
	}

	[Fact]
	public void ClearingALevelSavesTheNextKeyAndLevelTenCompletesTheGame()
	{
		for (int level = 1; level <= 10; level++)
		{
			Play(level);
			while (Alive() > 0)
				Do("shoot");
			// 0.9 seconds after the last kill the round is still running; 0.2 seconds later the
			// result panel is up and time is frozen.
			Assert.Contains("time scale 1", Do("wait 0.9"));
			var screen = Do("wait 0.2");
			Assert.Equal(new[] { level < 10 ? "lvelcmpltepnl" : "gameCompletedpanel" }, List(screen, "shown"));
			// Levels 1 to 9 save levelunlock for the next level, while level 10 shows the
			// completed panel and saves no levelunlock11.
			Assert.Equal(level < 10 ? 1 : 0, PlayerPrefs.GetInt("levelunlock" + (level + 1)));
			Assert.Contains("time scale 0 | audio paused", screen);
			Assert.Equal(new[] { "1" }, List(screen, "interstitials shown"));
		}
	}

	[Fact]
	public void TimeRunningOutEndsTheRoundWithOneInterstitial()
	{
		Play(1);
		// Level one has 20 seconds, so after 21 the game-over panel is up, and a further second
		// adds no second interstitial.
		var screen = Do("wait 21");
		Assert.Equal(new[] { "gameoverpnl" }, List(screen, "shown"));
		Assert.Contains("time scale 0 | audio paused", screen);
		Assert.Equal(new[] { "1" }, List(Do("wait 1"), "interstitials shown"));
	}

	[Fact]
	public void PauseFreezesEveryTimeAndResumeGivesAllBack()
	{
		Play(1);
		for (int pauses = 1; pauses <= 2; pauses++)
		{
			var screen = Do("pause");
			Assert.Equal(new[] { "Pausepnl" }, List(screen, "shown"));
			Assert.Contains("time scale 0 | audio paused", screen);
			Assert.Equal(new[] { pauses.ToString() }, List(screen, "interstitials shown"));
			screen = Do("resume");
			Assert.Equal(new[] { "gameplayPanel", "gameplay", "RadarMap" }, List(screen, "shown"));
			Assert.Equal(new[] { "pause" }, List(screen, "buttons"));
			Assert.Contains("time scale 1 | audio on", screen);
		}
	}

	[Fact]
	public void ReplayStartsTheSameLevelAfresh()
	{
		Play(2);
		Do("shoot", "wait 41");
		var screen = Do("Reply");
		// The Reply output holds the screen from before the reload, still naming GamePlay1 as
		// loading, followed by the rebuilt one.
		Assert.Contains("== GamePlay1 (loading)", screen);
		Assert.Contains("loadingPanel", screen);
		screen = Do("FirstStratingGame");
		Assert.Contains("gametme: \"Time:40\"", screen);
		Assert.Contains("killLabel: \"Kills : 0/3\"", screen);
		Assert.Contains("dinosaurs alive: 3", screen);
	}

	[Fact]
	public void NextStartsTheFollowingLevel()
	{
		Play(1);
		Win();
		var screen = Do("nextbtn", "FirstStratingGame");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Contains("time scale 1", screen);
		Assert.Contains("gametme: \"Time:40\"", screen);
		Assert.Contains("dinosaurs alive: 3", screen);
	}

	[Fact]
	public void MainMenuComesBackRunning()
	{
		Play(1);
		var screen = Do("pause", "mainmenu");
		Assert.Contains("== MainMenu | time scale 1 | audio on", screen);
		screen = Do("GunNext", "ShowLockPanel", "wait 0.5");
		Assert.Contains("HideLockPanel", List(screen, "buttons"));
	}

	[Fact]
	public void IntroHidesThePlayerAndPanelUntilStart()
	{
		Launch();
		var screen = Do("GamePlayScene");
		Assert.Equal(new[] { "IntroCamera", "RadarMap" }, List(screen, "shown"));
		Assert.Contains("time scale 0", screen);
		Assert.False(host.level.GetPlayerClone.activeSelf);
		screen = Do("FirstStratingGame");
		Assert.Equal(new[] { "gameplayPanel", "gameplay", "RadarMap" }, List(screen, "shown"));
		Assert.Contains("time scale 1", screen);
		Assert.True(host.level.GetPlayerClone.activeSelf);
	}

	[Fact]
	public void EachLevelSpawnsThePlayerAndItsDinosaursInItsEnvironment()
	{
		// The expected dinosaur count and environment number (1 to 3) for each level, in level
		// order.
		int[] counts = { 2, 3, 4, 5, 5, 4, 4, 5, 5, 6 };
		int[] environments = { 1, 2, 3, 1, 1, 2, 2, 2, 2, 2 };
		for (int level = 1; level <= 10; level++)
		{
			Play(level);
			var manager = host.level;
			var players = new[] { manager.PlayerEnviromentPostion1, manager.PlayerEnviromentPostion2, manager.PlayerEnviromentPostion3 }[environments[level - 1] - 1];
			var points = new[] { manager.DainaEnviromentPostion1, manager.DainaEnviromentPostion2, manager.DainaEnviromentPostion3 }[environments[level - 1] - 1];
			Assert.Contains(manager.GetPlayerClone.transform.position, players.Select(p => p.transform.position));
			var dinos = GameObject.FindGameObjectsWithTag("Enemy");
			Assert.Equal(counts[level - 1], dinos.Length);
			Assert.Equal(dinos.Length, host.game.enemies.Length);
			Assert.All(dinos, d => Assert.Contains(d.transform.position, points.Select(p => p.position)));
			Assert.Equal(dinos.Length, dinos.Select(d => d.transform.position).Distinct().Count());
			if (level <= 3)
				Assert.All(dinos, d => Assert.NotEqual("Dania3(Clone)", d.name));
		}
	}

	[Fact]
	public void LevelFiveSendsOneReinforcementForTheFirstLoss()
	{
		Play(5);
		var manager = host.level;
		// Level five starts with five dinosaurs. After one shot five remain, because the
		// reinforcement sits in slot 5 on marker 5 of environment one; killing that reinforcement
		// brings no other.
		Do("shoot");
		Assert.Equal(5, Alive());
		Assert.Equal(manager.DainaEnviromentPostion1[5].position, manager.clonelevel[5].transform.position);
		Kill(manager.clonelevel[5]);
		Assert.Equal(4, Alive());
		Assert.Contains("lvelcmpltepnl", List(Win(), "shown"));

		Play(5);
		manager = host.level;
		// Here the first loss sends the reinforcement to slot and marker 6 instead, and the second
		// loss is not replaced, which leaves 4.
		Kill(manager.clonelevel[3]);
		Assert.Equal(manager.DainaEnviromentPostion1[6].position, manager.clonelevel[6].transform.position);
		Kill(manager.clonelevel[0]);
		Assert.Equal(4, Alive());
	}

	[Fact]
	public void LevelSevenSendsReinforcementsWhereThePlayerFaces()
	{
		Play(7);
		Assert.Contains("dinosaurs alive: 3", Do("shoot"));
		Assert.Contains("dinosaurs alive: 4", Do("turn 300"));
		Assert.Equal(host.level.DainaEnviromentPostion2[6].position, host.level.clonelevel[6].transform.position);
		Assert.Contains("lvelcmpltepnl", List(Win(), "shown"));
	}

	[Fact]
	public void FacingThresholdsOneShotFlagsAndTheCap()
	{
		Play(7);
		// Yaw 290 brings no reinforcement and 291 does, so the threshold lies between them; once
		// that reinforcement is killed, none is sent again.
		Do("shoot", "turn 290");
		Assert.Equal(3, Alive());
		Do("turn 291");
		Assert.Equal(4, Alive());
		Kill(host.level.clonelevel[6]);
		Do("wait 0.1");
		Assert.Equal(3, Alive());

		// Level six has no flags: a rule fires every frame until the cap of three.
		Play(6);
		foreach (var slot in new[] { 1, 2, 4, 5 })
			Kill(host.level.clonelevel[slot]);
		Do("wait 0.1", "turn 300");
		Assert.Equal(3, Alive());
	}

	[Fact]
	public void CarouselStopsAtTheEndsAndLocksGunsUntilTheirLevels()
	{
		Launch();
		var screen = Do("GunPrevious");
		Assert.Equal(new[] { "Gun1" }, List(screen, "shown"));
		Assert.Contains("GamePlayScene", List(screen, "buttons"));
		int[] missions = { 2, 5, 8 };
		for (int gun = 2; gun <= 5; gun++)
		{
			screen = Do("GunNext");
			// GunNext past the fourth gun stays on Gun4. Guns 2, 3 and 4 show lock text naming
			// missions 2, 5 and 8 and put the lock button in place of play, and the shown gun is
			// saved as Gunslect.
			int shown = Math.Min(gun, 4);
			Assert.Equal(new[] { "Gun" + shown, "GunLockImage" }, List(screen, "shown"));
			Assert.Contains($"Guninfo: \"Complete First '{missions[shown - 2]}' Mission to Unlock\"", screen);
			Assert.Contains("ShowLockPanel", List(screen, "buttons"));
			Assert.DoesNotContain("GamePlayScene", List(screen, "buttons"));
			Assert.Equal(shown, PlayerPrefs.GetInt("Gunslect"));
		}
		// After these unlocks are saved, the first GunNext at Gun4 only refreshes it, and walking
		// back shows every gun as playable.
		foreach (var mission in missions)
			PlayerPrefs.SetInt("levelunlock" + mission, 1);
		foreach (var gun in new[] { 4, 3, 2 })
		{
			screen = Do(gun == 4 ? "GunNext" : "GunPrevious");
			Assert.Equal(new[] { "Gun" + gun }, List(screen, "shown"));
			Assert.Contains("GamePlayScene", List(screen, "buttons"));
		}
	}

	[Fact]
	public void LockPanelClosesWithAButtonShownHalfASecondLater()
	{
		Launch();
		var screen = Do("GunNext", "ShowLockPanel");
		Assert.Contains("LockPanel", List(screen, "shown"));
		Assert.DoesNotContain("HideLockPanel", List(screen, "buttons"));
		Assert.Contains("HideLockPanel", List(Do("wait 0.5"), "buttons"));
		screen = Do("HideLockPanel");
		Assert.DoesNotContain("LockPanel", List(screen, "shown"));
		Assert.DoesNotContain("HideLockPanel", List(screen, "buttons"));
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsTheSavedLevel()
	{
		Launch();
		PlayerPrefs.SetInt("level", 4);
		var screen = Do("GamePlayScene");
		// The click's output first prints the menu as it was, with the loading panel shown and
		// FirstTimeRun already saved, then the level four screen with its target of five.
		Assert.Contains("== MainMenu (loading)", screen);
		Assert.Contains("Gun1, loadingPanel", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeRun"));
		Assert.Contains("helptext: \"Kill '5' Dinosaurs to complete Mission\"", screen);
	}

	[Fact]
	public void ClearingLevelOneUnlocksTheSecondGun()
	{
		Launch();
		Assert.StartsWith("the GamePlayScene button is not shown", Do("GunNext", "GamePlayScene"));
		Do("GunPrevious", "GamePlayScene", "FirstStratingGame");
		Win();
		var screen = Do("mainmenu", "GunNext");
		Assert.Equal(new[] { "Gun2" }, List(screen, "shown"));
		Assert.Contains("GamePlayScene", List(screen, "buttons"));
	}

	[Fact]
	public void TouchControlsOnPhonesDesktopControlsElsewhere()
	{
		foreach (var platform in Enum.GetValues<RuntimePlatform>())
		{
			// Android and IPhonePlayer get the touch controller; every other platform gets the
			// desktop one.
			bool phone = platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
			Assert.Contains(phone ? "controls: desktop off, touch on" : "controls: desktop on, touch off", Play(1, platform));
		}
	}
}
