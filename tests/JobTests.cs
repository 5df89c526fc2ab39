/*
 * Plays the game through Program.Run's text commands, one test per job, and checks the scene,
 * labels, saved prefs and console output. Each test inherits Play, whose constructor captures the
 * console and restarts Host at level 0, so Printed counts only this test's lines. PlayerPrefs is
 * static and its file stays in the working folder, so values carry over between tests. Each frame
 * is 1/60 s, so wait 60 is one second.
 */
using System.IO;
using System.Linq;
using MELRATEC.Enums;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of shared/JOBS.md, in its order.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void MenuOpensFirstAndEscapeQuits()
	{
		Run("wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Menu"));
		Assert.False(Host.quitting);
		Run("escape");
		Assert.True(Host.quitting);
	}

	[Fact]
	public void PlayOpensTheGame()
	{
		// The press frame ends by loading the level the message asked for, and wait 1 is the first
		// frame in which level 1's scripts get Start.
		Run("press Menu playgame", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.StartsWith("Welcome to Pixel Truck!", Label("textlbl"));
		Assert.Null(Find("LoseScreen"));
		Assert.NotNull(Find("Colldetec"));
		float[] ahead = new[] { "LEVEL1", "LEVEL2", "LEVEL3" }.Select(l => Find(l).transform.position.x - Find("Van").transform.position.x).ToArray();
		// Exact float equality: the three levels must start 2, 42 and 92 ahead of the van.
		Assert.Equal(new[] { 2f, 42f, 92f }, ahead);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void HoldingDrivesAndReleasingBrakes()
	{
		Run("press Menu playgame");
		Rigidbody2D van = Find("Van").rigidbody2D;
		System.Func<float> push = () => { float before = van.velocity.x; Run("hold 1"); return van.velocity.x - before; };
		float firstPush = push();
		Run("hold 30");
		float cappedPush = push();
		Run("hold 30");
		// The gain from one held frame must start small and grow: the first is under a tenth of
		// the gain after 31 held frames, and 30 more frames leave it unchanged to 4 places.
		Assert.True(firstPush > 0 && firstPush < cappedPush / 10);
		Assert.Equal(cappedPush, push(), 4);
		// The distance label is the van's x times ten, truncated: x 12.34 shows 123.
		Assert.Equal(((int)(Find("Van").transform.position.x * 10)).ToString(), Label("DistanceLable"));
		float speed = van.velocity.x;
		Run("wait 1");
		Assert.True(van.velocity.x < speed);
		Run("wait 60");
		Assert.True(van.velocity.x < 0.33f);
	}

	[Fact]
	public void PassedLevelsMakeWayForTheNextAndTheRoadFollows()
	{
		Run("press Menu playgame", "wait 1");
		// The returned x is the van's at the start of the frame that showed LEVEL4; by then LEVEL1
		// is gone, LEVEL4 stands 92 ahead and the road lies under the van.
		float van = DriveUntilShown("LEVEL4");
		Assert.Null(Find("LEVEL1"));
		Assert.Equal(van + 92, Find("LEVEL4").transform.position.x, 3);
		Assert.Equal(van, Find("Road").transform.position.x, 3);
	}

	[Fact]
	public void EachNewLevelFadesToTheNextMessage()
	{
		Run("press Menu playgame", "wait 1");
		DriveUntilShown("LEVEL4");
		UITweener fade = Find("textlbl").GetComponent<UITweener>();
		// 30 frames, half a second, take the fade past 0.4 with the welcome text still up; 31 more
		// change the text, and 60 after that bring the fade back to 0.
		Run("wait 30");
		Assert.True(fade.tweenFactor > 0.4f);
		Assert.StartsWith("Welcome", Label("textlbl"));
		Run("wait 31");
		Assert.StartsWith("This game will get harder", Label("textlbl"));
		Run("wait 60");
		Assert.Equal(0, fade.tweenFactor, 3);
	}

	[Fact]
	public void CrashShowsTheLoseScreenAndSavesTheRecord()
	{
		// The record is set to 0 first because PlayerPrefs keeps values from earlier tests.
		PlayerPrefs.SetInt("Max_distance", 0);
		Run("press Menu playgame", "hold 120", "crash");
		string distance = Label("DistanceLable");
		Assert.Equal("FINAL DISTANCE: " + distance, Label("CurrentDistance"));
		Assert.Equal("RECORD DISTANCE: " + distance, Label("RecordDistance"));
		Assert.Contains("Max_distance=" + distance, File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal(0, Find("Van").rigidbody2D.velocity.x);
		Assert.All(Object.FindObjectsOfType<updown>(), o => Assert.True(!o.enabled && o.rigidbody.velocity.y == 0));
		Assert.Equal(1, Printed("GA event PlayerDeath"));
		Run("hold 60");
		Assert.Equal(distance, Label("DistanceLable"));
		Assert.Equal(1, Find("GameUI").GetComponent<UITweener>().tweenFactor, 3);
	}

	[Fact]
	public void LoseScreenResetsRetriesAndLeaves()
	{
		Run("press Menu playgame", "hold 60", "crash", "press LoseScreen Reset");
		Assert.Equal("FINAL DISTANCE: 0", Label("CurrentDistance"));
		Assert.Equal("RECORD DISTANCE: 0", Label("RecordDistance"));
		Assert.Contains("Max_distance=0", File.ReadAllLines("PlayerPrefs.txt"));
		Run("press LoseScreen retry", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Find("LoseScreen"));
		Assert.Equal("0", Label("DistanceLable"));
		Run("crash", "press LoseScreen MainMenu");
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void EscapeWhileDrivingReturnsToTheMenu()
	{
		Run("press Menu playgame", "hold 10", "escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Menu"));
		Assert.False(Host.quitting);
	}

	[Fact]
	public void ObstaclesBounceAndOneAboveItsMaximumIsPulledDownFirst()
	{
		Run("press Menu playgame", "wait 1");
		// LEVEL1's obstacle is made at local height 1 * 5 % 7 = 5, above 4; one frame later it
		// must be below 4 and rising, and within 300 frames it must reach both ends of 0 to 4.
		Transform high = Find("LEVEL1").transform.FindChild("Obstacle");
		Assert.True(high.position.y < 4 && high.rigidbody.velocity.y > 0);
		float lowest = 4, highest = 0;
		for(int frame = 0; frame < 300; frame++)
		{
			Run("wait 1");
			lowest = System.Math.Min(lowest, high.position.y);
			highest = System.Math.Max(highest, high.position.y);
		}
		Assert.InRange(lowest, -0.05f, 0);
		Assert.InRange(highest, 4, 4.05f);
	}

	[Fact]
	public void TheTimeOfDayTurnsAndTheSkylineKeepsItsPlace()
	{
		Run("press Menu playgame", "wait 1", "pause");
		float city1 = Find("City1").transform.position.x;
		string[] sets = { "Day", "Evening", "Night", "Morining" };
		// After wait 1 and wait 9, each check comes 600 frames, 10 s, later, and exactly one set
		// must be active, in the order Evening, Night, Morining, Day.
		Run("wait 9");
		foreach(string time in new[] { "Evening", "Night", "Morining", "Day" })
		{
			Run("wait 600");
			Assert.Equal(new[] { time }, sets.Where(s => Find(s) != null));
			Assert.NotNull(Find(time + "Sky"));
			Assert.Equal(city1, Find("City1").transform.position.x);
		}
	}

	[Fact]
	public void AnInterstitialShowsOnceLoadedAndTheGapHasPassed()
	{
		Run("wait 1");
		InterAddHanderler ads = Object.FindObjectOfType<InterAddHanderler>();
		Assert.True(ads.adLoaded);
		Run("press Menu playgame", "escape", "press Menu playgame");
		Assert.Equal(0, Printed("AdMob interstitial shown"));
		// A quick second play shows no interstitial; after 3600 more frames, 60 s, one is shown
		// and Lastad holds that frame's Time.time.
		Run("wait 3600", "escape", "press Menu playgame");
		Assert.Equal(1, Printed("AdMob interstitial shown"));
		Assert.Equal(Time.time, ads.Lastad);
		Assert.Equal(2, Printed("OnReceiveAdInterstitial() Fired"));
	}

	[Fact]
	public void TheInHouseAdvertShowsAndOpensItsLink()
	{
		Run("wait 2");
		IASHolder advert = Find("Advert").GetComponent<IASHolder>();
		Assert.InRange(advert.slot, 0, 7);
		// 256 wide because IAS answers every size but Banner with a 256 by 256 image.
		Assert.Equal(256, advert.texture.mainTexture.width);
		Run("press Advert ToAdd");
		string link = "http://ias.studio.example/advert?slot=" + advert.slot;
		Assert.Equal(1, Printed("GA event PlayerUsesInHouseAdvert: " + link));
		Assert.Equal(1, Printed("OpenURL " + link));
	}

	[Fact]
	public void MoreGamesOpensTheStoreThatIasReports()
	{
		// Set before wait 1, so the store is in place before any script's Start.
		Find("IAS").GetComponent<IAS>().Platform = Store.Amazon;
		Run("wait 1", "press MoreGames pressed");
		Assert.Equal(1, Printed("OpenURL amzn://apps/android?s=examplestudio"));
	}

	[Fact]
	public void PauseIsLoggedAndTheCityIsRecentredOnTheVan()
	{
		Run("press Menu playgame", "hold 60", "pause");
		float van = Find("Road").transform.position.x;
		Assert.Equal(1, Printed("GA event PlayerPausesApp"));
		Assert.Equal(van - 24.895f, Find("City1").transform.position.x, 3);
		Assert.Equal(van + 24.895f, Find("City2").transform.position.x, 3);
		Assert.Equal(van, Find("City3").transform.position.x, 3);
	}
}
