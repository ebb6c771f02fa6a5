/*
 * Drives the game through Program.Act on the shared static stubs and checks the printed screens
 * and saved level values. Menu serves fresh status, link and picture files through a new promo
 * server, then loads the menu and returns its first screen. Session runs commands separated by ";
 * " and joins their screens with newlines. Within a test, each session starts from the state the
 * previous one left.
 */
using System.IO;
using System.Linq;
using System.Numerics;
using MadLevelManager;
using UnityEngine;
using Xunit;

// One class, so one test at a time on the static engine.
public class GameTests
{
	/// <summary>
	/// Builds the menu once before any test, so a promo server and a loaded scene exist from the
	/// start.
	/// </summary>
	static GameTests() => Menu("0", "");

	// The promo picture is the link's own file.
	static string Menu(string status, string link)
	{
		string folder = Directory.CreateTempSubdirectory().FullName + "/";
		File.WriteAllText(folder + "status.txt", status);
		File.WriteAllText(folder + "ads.txt", link);
		File.WriteAllText(folder + "photo.txt", "http://m.crosspromo.example/ads.txt");
		PromoServer.Start(folder);
		Application.LoadLevel(0);
		return Program.Act("");
	}

	static string Session(string lines) => string.Join("\n", lines.Split("; ").Select(Program.Act));

	[Fact]
	public void MainMenu()
	{
		Menu("0", "");
		Assert.Equal("selectLoad", Session("click SelectLevel"));
		Menu("0", "");
		Assert.Equal("freeDriveLoad\nfreeDriveLoad | opened market://details?id=YOUR_APP_ID\nfreeDriveLoad | quit", Session("click FreeDrive; click RateGame; click QuitGame"));
	}

	[Fact]
	public void CrossPromotion()
	{
		Assert.Equal("main | picture of 21 bytes | loaded main", Menu("1", "https://game.example/"));
		Assert.EndsWith("opened https://game.example/", Session("click openLink"));
		// A status of "1\n" rather than "1" leaves the picture off the menu.
		Assert.Equal("main | loaded main", Menu("1\n", ""));
		Menu("1", "market://game");
		Assert.DoesNotContain("opened", Session("click openLink"));
	}

	[Fact]
	public void LevelStartAndHud()
	{
		Assert.DoesNotContain("Distance : 0", Session(string.Concat(Enumerable.Repeat("play L1; wait 1; ", 20))));
		Assert.StartsWith("Level : L1 | loaded L1", Session("play L1"));
		GameManager game = (GameManager)GameObject.FindGameObjectWithTag("Player").components[0];
		Transform car = game.gameCar.transform, arena = game.parkArena.transform;
		Assert.True(new[] { car, arena }.All(t => game.parkSpots.Any(s => s.transform.position == t.position && s.transform.rotation == t.rotation)));
		car.position = new Vector3(40, 0, 0);
		arena.position = new Vector3(0, 0, -30);
		// Three seconds off a 120 s clock gives 117, and the car at (40, 0, 0) and the arena at
		// (0, 0, -30) lie sqrt(40² + 30²) = 50 apart.
		Assert.Equal("Level : L1 | Time : 117 | Damage : 0 | Distance : 50", Session("wait 3"));
		Assert.Equal("180 90", game.parkArrow.transform.rotation.Y + " " + game.parkTextObject.transform.rotation.Y);
	}

	[Fact]
	public void ParkingHoldsFourSecondsInBothZones()
	{
		// Screen 3 comes after one second in both zones, screen 5 after two seconds in all, screen
		// 7 after 3.5 s back in both zones, and screen 8 at four seconds, when the finish shows.
		string[] screens = Session("play L1; enter 1; enter 2; wait 1; leave 2; wait 1; enter 2; wait 3.5; wait 0.5").Split('\n');
		Assert.Contains("| 3 |", screens[3]);
		Assert.StartsWith("Level : L1 | Time : 118 | Damage", screens[5]);
		Assert.DoesNotContain("gameFinish", screens[7]);
		Assert.EndsWith("gameFinish", screens[8]);
		Assert.Equal(0, Time.timeScale);
		Assert.True(MadLevelProfile.IsCompleted("L1") && new[] { 1, 2, 3 }.All(n => MadLevelProfile.GetLevelBoolean("L1", "star_" + n)));
	}

	[Fact]
	public void LosingRewardedAdAndMenus()
	{
		// One wall hit and five enemy hits bring Damage to 100, and the game over panel shows
		// after the waits.
		Assert.Matches(@"Time : 119 \| Damage : 100 \| Distance : \d+ \| gameOver$", Session("play L1; hit wall; hit enemy; hit enemy; hit enemy; hit enemy; hit enemy; wait 1; wait 1"));
		Assert.Matches(@"rewarded ad shown\n.*Time : 118 \| Damage : 0 \| Distance : \d+$", Session("click ShowRewarded; wait 2"));
		// Each "wait 120" spends a whole 120 s clock before the menu button is clicked.
		Assert.Contains("loaded L1", Session("wait 120; click restartGame"));
		Assert.Contains("loaded seletlevel", Session("wait 120; click selectLevel"));
		Assert.Contains("loaded main", Session("play L1; wait 120; click mainMenu"));
		Assert.Contains("loaded main", Session("play L1; escape"));
	}

	[Fact]
	public void InterstitialShownOnEverySecondStart()
	{
		// Splitting on the message gives two parts only when it appears exactly once across the
		// two starts.
		Assert.Equal(2, Session("play L1; play L1").Split("interstitial ad shown").Length);
	}
}
