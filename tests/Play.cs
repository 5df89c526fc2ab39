using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the menu and plays it with the example host's commands.
/// </summary>
public abstract class Play
{
	private readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Scenes.Register();
		Host.Start(0);
	}

	protected static void Run(params string[] commands)
	{
		foreach(string command in commands)
		{
			Program.Run(command);
		}
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Label(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected int Printed(string text)
	{
		return output.ToString().Split('\n').Count(l => l.Contains(text));
	}

	/// <summary>
	/// Holds the touch until the level shows; returns the van's x as the frame that showed it began.
	/// </summary>
	protected static float DriveUntilShown(string level)
	{
		float before = 0;
		for(int frame = 0; Find(level) == null; frame++)
		{
			Assert.True(frame < 3000, level + " never shows");
			before = Find("Van").transform.position.x;
			Run("hold 1");
		}
		return before;
	}
}
