// Stand-in for Unity's UnityEngine (not Unity itself): scene objects, their components and the
// messages that reach the scripts, written from the calls in src/. No renderer and no physics engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static T FindObjectOfType<T>() where T : Component
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Host.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// The object is disabled, its scripts get OnDisable, and it leaves the scene with its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.SetActive(false);
			go.destroyed = true;
			foreach(GameObject g in go.Subtree())
			{
				Host.Scene.Remove(g);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			activeSelf = true;
			Host.Scene.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// Awake, then OnEnable, when the object is active; both wait for its first activation otherwise.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if(script != null && activeInHierarchy)
			{
				Wake(script);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			List<GameObject> tree = Subtree();
			bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
			activeSelf = value;
			for(int i = 0; i < tree.Count; i++)
			{
				if(tree[i].activeInHierarchy == was[i])
				{
					continue;
				}
				foreach(MonoBehaviour script in tree[i].components.OfType<MonoBehaviour>().ToArray())
				{
					if(was[i])
					{
						Host.Send(script, "OnDisable", null);
					}
					else
					{
						Wake(script);
					}
				}
			}
		}

		/// <summary>
		/// The first object active in hierarchy with that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if(!Deliver(methodName, value))
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal bool Deliver(string methodName, object value)
		{
			bool received = false;
			if(activeInHierarchy)
			{
				foreach(MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				{
					received |= Host.Send(script, methodName, value);
				}
			}
			return received;
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach(Transform child in transform.children)
			{
				tree.AddRange(child.gameObject.Subtree());
			}
			return tree;
		}

		void Wake(MonoBehaviour script)
		{
			if(!script.awoken)
			{
				script.awoken = true;
				Host.Send(script, "Awake", null);
			}
			if(activeInHierarchy && script.enabled)
			{
				Host.Send(script, "OnEnable", null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Positions only: a child's position follows its parent's (positions add); no rotation or scale.
	/// </summary>
	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 kept = position;
				if(parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null)
				{
					value.children.Add(this);
				}
				position = kept;
			}
		}

		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}

		/// <summary>
		/// A direct child by name, shown or hidden.
		/// </summary>
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// The enumerator advances once now and once each frame until it ends.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				Host.Coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
			}
		}
	}
}
