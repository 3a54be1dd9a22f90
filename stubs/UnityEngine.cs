// Stands in for the Unity engine: only the members that the game's scripts call, with the few that
// example/ needs to do the engine's part (building a scene, letting time pass).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Position and rotation are ignored and the copy becomes a root; Unity places the clone at
		/// the given position and rotation.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position = default (Vector3), Quaternion rotation = default (Quaternion))
		{
			GameObject copy = original.Copy (null);
			copy.name = original.name + "(Clone)";
			copy.Changed ();
			return copy;
		}

		/// <summary>
		/// Only a GameObject works here; Unity also accepts a component and keeps that component's
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// The objects of the loaded scene, and those kept across loads; a prefab stays inactive.
		/// </summary>
		public static List<GameObject> roots = new List<GameObject> ();
		public readonly Transform transform;
		public List<Component> components = new List<Component> ();
		public bool activeSelf, isPrefab, kept;

		public GameObject (string name, Transform parent = null, bool active = true)
		{
			this.name = name;
			activeSelf = active;
			transform = AddComponent<Transform> ();
			transform.parent = parent;
			if (parent == null)
				roots.Add (this);
			else
				parent.children.Add (transform);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Changed ();
		}

		internal void Changed ()
		{
			bool on = activeInHierarchy;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Set (on);
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Changed ();
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject g = new GameObject (name, parent, activeSelf);
			foreach (Component c in components.Skip (1))
				g.components.Add (c.CopyTo (g));
			foreach (Transform child in transform.children)
				child.gameObject.Copy (g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject g)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field, so assigning it moves nothing; in Unity, setting parent reparents the
		/// Transform.
		/// </summary>
		public Transform parent;
		public List<Transform> children = new List<Transform> ();
	}

	public class MonoBehaviour : Component
	{
		internal static List<MonoBehaviour> starting = new List<MonoBehaviour> ();
		bool started, enabled;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Time.Run (this, routine);
		}

		/// <summary>
		/// Awake and OnEnable as the object becomes active in the hierarchy, OnDisable as it stops
		/// being so; Start follows the first OnEnable, once a loading scene has woken all its objects.
		/// </summary>
		internal void Set (bool on)
		{
			if (on == enabled)
				return;
			enabled = on;
			if (!on) {
				Time.Stop (this);
				Call ("OnDisable");
				return;
			}
			if (!started)
				Call ("Awake");
			Call ("OnEnable");
			if (started)
				return;
			started = true;
			if (SceneManager.loading)
				starting.Add (this);
			else
				Call ("Start");
		}

		internal void Call (string method)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Component
	{
	}

	public struct Vector3
	{
		public static Vector3 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time;
		static List<(float due, MonoBehaviour owner, IEnumerator routine)> waiting = new List<(float, MonoBehaviour, IEnumerator)> ();

		internal static void Run (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add ((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner, routine));
		}

		internal static void Stop (MonoBehaviour owner)
		{
			waiting.RemoveAll (w => w.owner == owner);
		}

		/// <summary>
		/// Lets the seconds pass, going on with each coroutine whose wait ends on the way.
		/// </summary>
		public static void Pass (float seconds)
		{
			float end = time + seconds;
			while (waiting.Count > 0 && waiting.Min (w => w.due) <= end) {
				var next = waiting.OrderBy (w => w.due).First ();
				waiting.Remove (next);
				time = next.due;
				Run (next.owner, next.routine);
			}
			time = end;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("Opening " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run; Unity saves them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scenes by name: each builds its objects and sets their fields, as its scene file holds them.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static bool loading;

		public static void LoadScene (string name)
		{
			// Unloaded objects get only OnDisable here; Unity also calls OnDestroy on them.
			foreach (GameObject g in GameObject.roots.Where (g => !g.kept).ToList ()) {
				g.SetActive (false);
				GameObject.roots.Remove (g);
			}
			loading = true;
			scenes [name] ();
			foreach (GameObject g in GameObject.roots.ToList ())
				g.Changed ();
			for (int i = 0; i < MonoBehaviour.starting.Count; i++)
				MonoBehaviour.starting [i].Call ("Start");
			MonoBehaviour.starting.Clear ();
			loading = false;
		}

		/// <summary>
		/// Loads at once and returns nothing; Unity's version returns an AsyncOperation and loads
		/// over later frames.
		/// </summary>
		public static void LoadSceneAsync (string name)
		{
			LoadScene (name);
		}
	}
}
