// The two scenes, built from the real scripts of src/ and wired as the Unity scenes would wire them.
// No art: textures come from the IAS stand-in, and every object is a plain GameObject.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Host.Start and Host.Frame look levels up by number in this table, so this must run before
	/// the first Start.
	/// </summary>
	public static void Register()
	{
		Host.Levels[0] = Menu;
		Host.Levels[1] = Game;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y end up as offsets from the parent and not
	/// as world coordinates.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// The new object is active, so AddComponent runs the script's Awake and OnEnable at once;
	/// every field set after an Add below is therefore set after those but before Start, which
	/// waits for the next frame.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static void Menu()
	{
		Add<Main>("Menu");
		Add<IAS>("IAS");
		Add<Mgamesbtn>("MoreGames");
		IASHolder advert = Add<IASHolder>("Advert");
		advert.texture = advert.gameObject.AddComponent<UITexture>();
		GameObject admob = Make("Admob");
		admob.AddComponent<AdmobAdListener>();
		admob.AddComponent<InterAddHanderler>();
	}

	static void Game()
	{
		guihandle handle = Add<guihandle>("GUI");
		handle.GameUI = Make("GameUI");
		handle.GameUIAlpha = handle.GameUI.AddComponent<UITweener>();
		handle.DistanceLable = Add<UILabel>("DistanceLable", handle.GameUI);
		handle.textlbl = Add<UILabel>("textlbl", handle.GameUI);
		handle.TextAlpha = handle.textlbl.gameObject.AddComponent<UITweener>();
		handle.TextAlpha.eventReceiver = handle.gameObject;
		handle.TextAlpha.callWhenFinished = "aplphaback";

		DefeatScreenHandeler lose = Add<DefeatScreenHandeler>("LoseScreen");
		handle.LoseScreen = lose.gameObject;
		lose.CurrentDistance = Add<UILabel>("CurrentDistance", handle.LoseScreen);
		lose.RecordDistance = Add<UILabel>("RecordDistance", handle.LoseScreen);
		IASHolder loseAdvert = Add<IASHolder>("LoseAdvert", handle.LoseScreen);
		loseAdvert.slot = 10;
		loseAdvert.texture = loseAdvert.gameObject.AddComponent<UITexture>();

		GameObject van = Make("Van");
		van.AddComponent<Rigidbody2D>();
		Drivescript drive = van.AddComponent<Drivescript>();
		drive.handle = handle;
		CollisionHandeler detector = Add<CollisionHandeler>("Colldetec", van);
		detector.handel = handle;
		detector.van = drive;
		// Deactivating the detector sends its script OnDisable, and GameObject.Find cannot see it
		// until it is active again, so the crash command reports no active object until then; the
		// cheat is handed the object itself.
		detector.gameObject.SetActive(false);
		Add<CheatScript>("Cheat").Colldetec = detector.gameObject;

		// Each level holds one obstacle at a height of its own; those at 5 and 6 stand above the maximum of 4.
		LevelHandle levels = Add<LevelHandle>("Levels");
		// For example, LEVEL1's obstacle sits at 5, LEVEL2's at 3, LEVEL3's at 1 and LEVEL4's at
		// 6.
		for(int i = 1; i <= 40; i++)
		{
			GameObject obstacle = Make("Obstacle", Make("LEVEL" + i, levels.gameObject), 0, i * 5 % 7);
			obstacle.AddComponent<Rigidbody>();
			obstacle.AddComponent<updown>();
		}
		LevelScroler scroller = Add<LevelScroler>("Scroller");
		scroller.Van = van;
		scroller.Road = Make("Road", null, 0, -1.2f);
		scroller.levels = levels;
		scroller.handle = handle;

		Timerotate time = Add<Timerotate>("TimeOfDay");
		time.Day = Make("Day", time.gameObject);
		time.Evening = Make("Evening", time.gameObject);
		time.Morining = Make("Morining", time.gameObject);
		time.Night = Make("Night", time.gameObject);
		// Each set gets three cities at x -25, 0 and 25 and height 3 relative to the set; only Day
		// stays active.
		foreach(GameObject set in new[] { time.Day, time.Evening, time.Morining, time.Night })
		{
			for(int c = 1; c <= 3; c++)
			{
				Make("City" + c, set, (c - 2) * 25, 3);
			}
			set.SetActive(set == time.Day);
		}
		time.DaySky = Make("DaySky", time.gameObject);
		time.EveningSky = Make("EveningSky", time.gameObject);
		time.MoriningSky = Make("MoriningSky", time.gameObject);
		time.NightSky = Make("NightSky", time.gameObject);
		// Only DaySky is left active, matching the Day set.
		time.EveningSky.SetActive(false);
		time.MoriningSky.SetActive(false);
		time.NightSky.SetActive(false);

		// Loading a level destroys every object not marked kept, so level 1 gets an IAS of its
		// own.
		Add<IAS>("IAS");
	}
}
