// Stand-in for Unity's UnityEngine (not Unity itself): frames, time, input, levels, player prefs and
// plain bodies that move by their velocity (no gravity, no collisions: the host reports a contact).
// Host is the part that example/ and the tests drive, as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
		public static readonly List<GameObject> Scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> Coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static int frames;
		internal static int levelFrames;
		internal static int pendingLevel = -1;
		public static bool quitting;

		/// <summary>
		/// Starts the game afresh on a level: as at launch, that first level gets no OnLevelWasLoaded.
		/// </summary>
		public static void Start(int level)
		{
			foreach(GameObject g in Scene.ToArray())
			{
				Object.Destroy(g);
			}
			Coroutines.Clear();
			frames = 0;
			quitting = false;
			pendingLevel = -1;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Load(level);
		}

		static void Load(int level)
		{
			Application.loadedLevel = level;
			levelFrames = 0;
			Levels[level]();
		}

		/// <summary>
		/// One frame of 1/60 s with the given touch and key state.
		/// </summary>
		public static void Frame(bool touch, bool escape)
		{
			Input.touches = touch ? new[] { new Touch { phase = Input.touchCount > 0 ? TouchPhase.Stationary : TouchPhase.Began } } : new Touch[0];
			Input.escape = escape;
			frames++;
			levelFrames++;
			List<MonoBehaviour> fresh;
			while((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
			{
				foreach(MonoBehaviour script in fresh)
				{
					script.started = true;
					Send(script, "Start", null);
				}
			}
			Run("Update");
			foreach(KeyValuePair<MonoBehaviour, IEnumerator> routine in Coroutines.ToArray())
			{
				if(!routine.Key.gameObject.activeInHierarchy || !routine.Value.MoveNext())
				{
					Coroutines.Remove(routine);
				}
			}
			foreach(GameObject g in Scene.Where(g => g.activeInHierarchy))
			{
				if(g.rigidbody != null)
				{
					g.transform.position += g.rigidbody.velocity * Time.deltaTime;
				}
				if(g.rigidbody2D != null)
				{
					g.transform.position += new Vector3(g.rigidbody2D.velocity.x, g.rigidbody2D.velocity.y, 0) * Time.deltaTime;
				}
			}
			Run("OnGUI");
			if(pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				foreach(GameObject g in Scene.Where(g => !g.kept).ToArray())
				{
					Object.Destroy(g);
				}
				Load(level);
				Broadcast("OnLevelWasLoaded", level);
			}
		}

		/// <summary>
		/// Sends a message to every active object, as Unity does with OnApplicationPause.
		/// </summary>
		public static void Broadcast(string message, object value)
		{
			foreach(GameObject g in Scene.ToArray())
			{
				g.Deliver(message, value);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return Scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled && s.gameObject.activeInHierarchy).ToList();
		}

		static void Run(string message)
		{
			foreach(MonoBehaviour script in Scripts())
			{
				if(script.started && script.enabled && script.gameObject.activeInHierarchy)
				{
					Send(script, message, null);
				}
			}
		}

		/// <summary>
		/// Calls the script's method of that name, public or private, with the value or with none.
		/// </summary>
		internal static bool Send(MonoBehaviour script, string message, object value)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(method == null)
			{
				return false;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}

	public static class Time
	{
		public const float deltaTime = 1f / 60;
		public const float smoothDeltaTime = deltaTime;

		public static float time { get { return Host.frames * deltaTime; } }

		public static float timeSinceLevelLoad { get { return Host.levelFrames * deltaTime; } }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool escape;

		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(KeyCode key) { return escape; }

		public static bool GetKeyDown(KeyCode key) { return escape; }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static readonly RuntimePlatform platform = RuntimePlatform.Android;

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(int level) { Host.pendingLevel = level; }

		public static void Quit() { Host.quitting = true; }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Save writes the values to PlayerPrefs.txt in the working folder, read back on the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key) { int value; values.TryGetValue(key, out value); return value; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void Save() { File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	/// <summary>
	/// Unit mass: AddForce adds force × deltaTime to the velocity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce(Vector2 force)
		{
			velocity.x += force.x * Time.deltaTime;
			velocity.y += force.y * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class Texture2D : Object
	{
		public readonly int width;
		public readonly int height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
