/*
 * Plays short scripted games through the inherited Play helpers and checks game rules by reading
 * labels, component fields and printed log lines. Some tests set a component field or shared
 * static first to reach an edge case quickly.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a slip would go unseen in a short game.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void AShorterRunKeepsTheRecord()
	{
		Run("press Menu playgame", "hold 120", "crash");
		string record = Label("RecordDistance");
		Run("press LoseScreen retry", "hold 30", "crash");
		Assert.Equal(record, Label("RecordDistance"));
		// The shorter run's distance text, with the FINAL prefix matched to the record's, must
		// differ from the kept record.
		Assert.NotEqual(record.Replace("RECORD", "FINAL"), Label("CurrentDistance"));
	}

	[Fact]
	public void ReleasedVanCoastsBelow033AndStopsBelow007()
	{
		Run("press Menu playgame", "wait 1");
		Rigidbody2D van = Find("Van").rigidbody2D;
		van.velocity = new Vector2(0.2f, 0);
		Run("wait 30");
		// A speed of 0.2 is under 0.33, so it is kept; 0.06 is under 0.07, so it drops to zero.
		Assert.Equal(0.2f, van.velocity.x);
		van.velocity = new Vector2(0.06f, 0);
		Run("wait 1");
		Assert.Equal(0, van.velocity.x);
	}

	[Fact]
	public void LevelsGoOnFromLevel10AfterLevel40()
	{
		Run("press Menu playgame", "wait 1");
		for(int level = 4; level <= 40; level++)
		{
			DriveUntilShown("LEVEL" + level);
		}
		// After LEVEL40 the next shown level is LEVEL10, and the earlier levels stay in the scene.
		DriveUntilShown("LEVEL10");
		Assert.NotNull(Find("LEVEL39"));
		Assert.NotNull(Find("LEVEL40"));
	}

	[Fact]
	public void MessagesStopAt40()
	{
		Run("press Menu playgame", "wait 1");
		guihandle handle = Find("GUI").GetComponent<guihandle>();
		handle.textnumber = 39;
		DriveUntilShown("LEVEL4");
		// Starting from 39, one level shows message 40; the next level leaves it at 40 with its
		// label hidden.
		Run("wait 121");
		Assert.Equal(40, handle.textnumber);
		DriveUntilShown("LEVEL5");
		Run("wait 120");
		Assert.Equal(40, handle.textnumber);
		Assert.Equal(0, Find("textlbl").GetComponent<UITweener>().tweenFactor);
	}

	[Fact]
	public void InterstitialsWaitOutAddgapAndSkipTheMenuAndTheFirstLoad()
	{
		Object.FindObjectOfType<InterAddHanderler>().addgap = 5;
		// With addgap 5, neither the first load nor the menu shows an ad, a 240 wait is too short,
		// and 120 more is enough.
		Run("wait 360", "press Menu playgame", "wait 360", "escape");
		Assert.Equal(0, Printed("AdMob interstitial shown"));
		Run("press Menu playgame");
		Assert.Equal(1, Printed("AdMob interstitial shown"));
		Run("wait 240", "escape", "press Menu playgame");
		Assert.Equal(1, Printed("AdMob interstitial shown"));
		Run("wait 120", "escape", "press Menu playgame");
		Assert.Equal(2, Printed("AdMob interstitial shown"));
	}

	[Fact]
	public void TheSharedAdvertSlotWrapsFrom7To0()
	{
		IASListener.getslot = 6;
		// The slot starts at 6, the first loss screen shows 7 and the next wraps to 0.
		Run("press Menu playgame", "wait 1", "crash", "wait 1");
		Assert.Equal(7, Find("LoseAdvert").GetComponent<IASHolder>().slot);
		Run("press LoseScreen retry", "wait 1", "crash", "wait 1");
		Assert.Equal(0, Find("LoseAdvert").GetComponent<IASHolder>().slot);
	}
}
