/*
 * Plays the game through the Play host and checks what it prints. Play sends each command to
 * Play.Run with the console sent into a string, and Lines and Statuses pick out the lines a check
 * needs by how they start. Save seeds lives and points through FileIO before a run, so the HUD and
 * the level scripts start from known values. Run prints one status line after each command, so
 * statuses[n] is the state after command n counted from zero, the level command included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using FileHandling;
using Xunit;

// The stand-in's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played through the example host with the commands a person types.
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test and disposes it afterwards, so these files are
	/// removed both before and after every test.
	/// </summary>
	public GameTests() => Dispose();

	public void Dispose()
	{
		File.Delete("test1.txt");
		File.Delete("test2.txt");
	}

	static string Play(params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		// A new Play resets only Time.timeScale; other static state, such as
		// Application.loadedLevel and FileIO's values, stays as the last run left it.
		var play = new Play();
		foreach (var command in commands) play.Run(command);
		return output.ToString();
	}

	static string[] Lines(string output, string start) => output.Split('\n').Where(line => line.StartsWith(start)).ToArray();
	/// <summary>
	/// Only a scene with the monkey, or a paused one, adds " | " parts, so load lines such as
	/// "scene 5 loaded" and the menu's bare "scene 0" are dropped.
	/// </summary>
	static string[] Statuses(string output) => Lines(output, "scene ").Where(line => line.Contains(" | ")).ToArray();

	static void Save(int life, int points)
	{
		FileIO.SetInt("life", life);
		FileIO.SetInt("points", points);
		// SetInt only fills FileIO's dictionary; nothing reaches SaveFile until Flush.
		FileIO.Flush();
	}

	[Fact]
	public void StartReadsTheSavedProgressLogsTheScreenAndRequestsAnAd()
	{
		Save(3, 400);
		string output = Play("level 5");
		Assert.Contains("analytics: screen Level5", output);
		Assert.Contains("HandleReceivedAd event received", output);
		Assert.Contains("jetpack: emission 0,", output);
		// Single holds because only the status after "level 5" has " | " parts; fuel is 100 times
		// the full bar's drawn width over the empty bar's.
		Assert.StartsWith("scene 5 | 3 Points:400 | fuel 100%", Statuses(output).Single());
	}

	[Fact]
	public void ArrowKeysPushTheMonkeyAndCostFuelWithThePowerSoundAtItsSteps()
	{
		string output = Play("level 1", "hold UpArrow 1", "hold LeftArrow 1", "hold RightArrow 1");
		var statuses = Statuses(output);
		// 2.55 is 0.02 × (0.1 + 0.2 + … + 5), which Frames adds over 50 fixed steps if the
		// velocity climbs evenly to 5.
		Assert.Contains("fuel 95% | position (0, 2.55) velocity (0, 5) | animator  |", statuses[1]);
		Assert.Contains("fuel 90% | position (-1.53, 7.55) velocity (-3, 5) | animator left |", statuses[2]);
		Assert.Contains("fuel 85% | position (-3, 12.55) velocity (0, 5) | animator right |", statuses[3]);
		// Sounds are counted per command, because Run groups AudioSource.played and then clears it
		// after each one.
		Assert.Equal(new[] { "sound powerSound x5", "sound powerSound x1", "sound powerSound x2" }, Lines(output, "sound"));
	}

	[Fact]
	public void NothingFliesOnceOutOfFuelOrDead()
	{
		// 21 seconds is 1050 frames at 50 a second.
		Assert.Matches(@"fuel 0% \| position \(0, [\d.]+\) velocity \(0, 100\)", Statuses(Play("level 1", "hold UpArrow 21")).Last());
		Save(2, 0);
		Assert.Contains("fuel 100% | position (0, 0) velocity (0, 0) | animator die", Statuses(Play("level 1", "collide boundry 0", "hold UpArrow 1")).Last());
	}

	[Fact]
	public void OnScreenButtonsFlyLikeTheKeysAndAreHiddenWhileDead()
	{
		// Button flips a touch's y against Screen.height 480, so y 60 is tested at GUI y 420, near
		// the bottom.
		string played = Play("level 1", "touch 730 60 1", "touch 50 60 1", "touch 150 60 1");
		Assert.Contains("sound powerSound x50" + Environment.NewLine + "scene 1", played);
		var output = Statuses(played);
		// 2.45 is 0.02 × (0 + 0.1 + … + 4.9), one fixed step behind the key case.
		Assert.Contains("fuel 95% | position (0, 2.45) velocity (0, 5) | animator  | buttons right left jumpi", output[1]);
		Assert.Contains("fuel 90% | position (-1.47, 7.45) velocity (-3, 5) | animator left |", output[2]);
		Assert.Contains("fuel 85% | position (-3, 12.45) velocity (0, 5) | animator right |", output[3]);
		Save(2, 0);
		// Nothing after "buttons " means OnGUI drew no button.
		Assert.EndsWith("| buttons ", Statuses(Play("level 1", "collide boundry 0")).Last());
	}

	[Fact]
	public void PickupsAddPointsAndLivesAndAreDestroyedWithTheCollectSound()
	{
		string output = Play("level 2", "trigger Fruit", "trigger life", "trigger bana");
		Assert.Equal(3, Lines(output, "sound FruitCollectSound x1").Length);
		Assert.Equal(new[] { "destroyed Fruit", "destroyed life", "destroyed bana" }, Lines(output, "destroyed"));
		// Skip(1) drops the status after "level 2"; field 1 of a status line is the HUD label.
		Assert.Equal(new[] { "0 Points:100", "1 Points:100", "1 Points:200" }, Statuses(output).Skip(1).Select(line => line.Split(" | ")[1]));
	}

	[Fact]
	public void TheBananaQuotaSpawnsTheExitAndBarsOnce()
	{
		string output = Play("level 1", "trigger bana", "trigger bana");
		// Load fills each GameObject[] field with objects named after the field plus an index, and
		// Instantiate appends "(Clone)".
		Assert.Equal(new[] { "spawned aviObj0(Clone)", "spawned bary0(Clone)", "spawned bary1(Clone)", "spawned bary2(Clone)" }, Lines(output, "spawned"));
	}

	[Fact]
	public void LevelsWithALifePickupSpawnItAtTheirOwnCount()
	{
		string output = Play("level 10", "trigger bana", "trigger bana", "trigger bana");
		Assert.Equal(new[] { "spawned lifeObj3(Clone)" }, Lines(output, "spawned"));
	}

	[Fact]
	public void ACrashRespawnsTheMonkeyAndCostsALife()
	{
		Save(2, 0);
		var output = Play("level 2", "collide boundry 0", "wait 1.5", "wait 2");
		Assert.Contains("sound CrashSound x1", output);
		var statuses = Statuses(output);
		// statuses[1] follows the crash, [2] the 1.5 second wait and [3] the further 2 seconds.
		Assert.Contains("| 2 Points:0 | fuel 100% | position (0, 0) velocity (0, 0) | animator die |", statuses[1]);
		Assert.Contains("| 2 Points:0 | fuel 100% | position (-6.24, 3.19) velocity (0, 0) | animator left |", statuses[2]);
		Assert.Contains("| 1 Points:0 | fuel 100%", statuses[3]);
	}

	[Theory]
	[InlineData("collide objx 0")]
	[InlineData("collide Hurdles 0")]
	[InlineData("collide objy 1")]
	[InlineData("trigger trig", "collide objy 3")]
	public void CrashesWithNoLivesLeftGoToTheMenu(params string[] commands)
	{
		string output = Play(new[] { "level 1" }.Concat(commands).ToArray());
		Assert.Contains("sound CrashSound x1", output);
		Assert.Contains("scene 0 loaded: the menu is shown", output);
	}

	[Fact]
	public void AGentleLandingSavesAndLoadsTheNextLevel()
	{
		Save(2, 300);
		string output = Play("level 1", "trigger Fruit", "trigger trig", "collide objy 1", "wait 1.5");
		Assert.Contains("sound baria x1", output);
		Assert.StartsWith("scene 2 | 2 Points:400 |", Statuses(output).Last());
		Assert.Equal(400, FileIO.GetInt("points"));
		Assert.Contains("scene 11 loaded", Play("level 10", "trigger trig", "collide objy 1", "wait 1.5"));
	}

	[Fact]
	public void TheHudShowsLivesFuelAndPoints()
	{
		Save(3, 700);
		string status = Statuses(Play("level 1", "hold RightArrow 5")).Last();
		Assert.StartsWith("scene 1 | 3 Points:700 | fuel 75%", status);
	}

	[Fact]
	public void EscapePausesResumeGoesOnAndHomeGoesToTheMenu()
	{
		// Touch y 220 is tested at GUI y 260; x 330 hits Resume and x 460 hits Home.
		var output = Play("level 1", "press Escape", "hold UpArrow 1", "touch 330 220 0.02", "press Escape", "touch 460 220 0.02");
		var statuses = Statuses(output);
		// Fuel and position stay put while paused, because Frames skips FixedUpdate and the
		// position step while Time.timeScale is 0.
		Assert.EndsWith("fuel 100% | position (0, 0) velocity (0, 0) | animator  | buttons Resume Home right left jumpi | paused", statuses[2]);
		Assert.EndsWith("| buttons right left jumpi", statuses[3]);
		Assert.EndsWith("scene 0 loaded: the menu is shown\nscene 0", output.Trim());
	}

	[Fact]
	public void WithOneLifeTheAdMobAdComesFirstThenAppLovinAndChartboostTakeTurns()
	{
		Save(1, 0);
		string output = Play("level 1", "press Escape", "touch 330 220 0.02", "press Escape", "touch 330 220 0.02", "press Escape", "level 2", "collide boundry 0");
		Assert.Equal(new[] { "ad: AdMob interstitial shown", "ad: AppLovin interstitial shown", "ad: Chartboost interstitial shown at Default", "ad: AdMob interstitial shown" }, Lines(output, "ad:"));
	}

	[Fact]
	public void QuitSavesTwoLivesAndNoPointsForTheNextLaunch()
	{
		Save(5, 300);
		// The status after "level 1" shows what quit saved, not the 5 lives and 300 points saved
		// before.
		Assert.StartsWith("scene 1 | 2 Points:0 |", Statuses(Play("level 4", "quit", "level 1")).Last());
	}

	[Fact]
	public void ASaveFileHoldingMoreThanASimpleValueIsRefused()
	{
		// The constructor deleted the files, so nothing is saved yet and GetInt returns 0.
		Assert.Equal(0, FileIO.GetInt("life"));
		using (var file = File.Create("test1.txt"))
		{
			new BinaryFormatter().Serialize(file, new List<int> { 500 });
		}
		// GetInt returns 0 unless the value read is an int, so the serialized list gives 0.
		Assert.Equal(0, FileIO.GetInt("points"));
	}

	[Fact]
	public void TheJetpackParticlesDrawOnThePlayerLayer()
	{
		// Load prints the jetpack's renderer layer and order right after Start runs.
		Assert.Contains("sorting layer Player, order -1", Play("level 3"));
	}

	[Fact]
	public void TheWinSceneStartsAppLovinLogsWinShowsAnAdAndEscapeGoesToTheMenu()
	{
		string output = Play("level 11", "press Escape");
		Assert.Contains("AppLovin SDK started\nanalytics: screen Win\nad: AppLovin interstitial shown", output);
		Assert.EndsWith("scene 0 loaded: the menu is shown\nscene 0", output.Trim());
	}
}
