// The example host: it plays Unity's part, loading level 0 and then running a player's commands from
// standard input, one a line, until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Levels must be registered before Host.Start, which calls Levels[0] at once; quitting is
	/// checked before ReadLine, so a quit ends the loop without waiting for another line.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Host.Start(0);
		string line;
		while(!Host.quitting && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// Splits on spaces and drops empty entries, so extra spaces are harmless; a wrong word count
	/// or a count that is not an integer falls through to unknown command, and a blank line does
	/// nothing.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int count = 0;
		string command = words.Length == 0 ? "" : words[0];
		if((command == "hold" || command == "wait") && words.Length == 2 && int.TryParse(words[1], out count))
		{
			// Runs count frames, none when count is zero or negative, and stops early once the
			// game quits.
			for(int i = 0; i < count && !Host.quitting; i++)
			{
				Host.Frame(command == "hold", false);
			}
		}
		else if(command == "escape" && words.Length == 1)
		{
			Host.Frame(false, true);
		}
		else if(command == "crash" && words.Length == 1)
		{
			Deliver("Colldetec", "OnTriggerEnter", new Collider());
		}
		else if((command == "pause" || command == "resume") && words.Length == 1)
		{
			Host.Broadcast("OnApplicationPause", command == "pause");
		}
		else if(command == "press" && words.Length == 3)
		{
			// The following frame lets a LoadLevel asked for by the message take effect, since
			// levels load only at the end of a frame.
			if(Deliver(words[1], words[2], null))
			{
				Host.Frame(false, false);
			}
		}
		else if(command == "show" && words.Length == 1)
		{
			Show();
		}
		else if(command != "")
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	static bool Deliver(string name, string message, object value)
	{
		GameObject target = GameObject.Find(name);
		if(target == null)
		{
			Console.WriteLine("no active object named " + name);
			return false;
		}
		target.SendMessage(message, value);
		return true;
	}

	static void Show()
	{
		Console.WriteLine("-- level " + Application.loadedLevel + " at " + Time.time.ToString("F2") + " s");
		foreach(GameObject g in Host.Scene.Where(g => g.activeInHierarchy))
		{
			UILabel label = g.GetComponent<UILabel>();
			UITexture texture = g.GetComponent<UITexture>();
			string text = label != null ? " \"" + label.text + "\"" : "";
			if(texture != null && texture.mainTexture != null)
			{
				text += " texture " + texture.mainTexture.width + "x" + texture.mainTexture.height;
			}
			Console.WriteLine(g.name + " " + g.transform.position + text);
		}
	}
}
