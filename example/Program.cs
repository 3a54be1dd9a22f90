// Does the engine's part: builds the scenes as their scene files hold them, loads StartScene, then
// passes on the player's clicks and lets time pass, one line of standard input at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from text lines. Run parses each line and either lets time pass, prints every
/// shown object with its image and text, or calls a method by reflection on a named object or one
/// of its components. The scene builders create the objects of each scene and wire their fields.
/// Scroller fills the static locks list, which CheckOptions receives when Scene2 is built.
/// </summary>
public static class Program {

	/// <summary>
	/// Lock icons of the Scene2 build. Scene2 makes a new list each time it is built, Scroller
	/// fills it, and CheckOptions receives it as an array.
	/// </summary>
	static List<GameObject> locks;

	static void Main()
	{
		// Scenes must be registered before LoadScene, which looks up each builder by name.
		Register ();
		SceneManager.LoadScene ("StartScene");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Register()
	{
		SceneManager.scenes ["StartScene"] = StartScene;
		SceneManager.scenes ["Scene2"] = Scene2;
	}

	/// <summary>
	/// "OBJECT METHOD [ARG]" clicks, "wait SECONDS" or "show". A click reaches the active object
	/// only, but SetActive, which a button may call on any object it holds.
	/// </summary>
	public static void Run(string line)
	{
		Console.WriteLine ("> " + line);
		// Runs of spaces split as one, so "Scene6  next" works like "Scene6 next".
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w [0] == "wait") {
			// Invariant culture makes "0.5" read as half a second whatever the machine's locale.
			Time.Pass (float.Parse (w [1], CultureInfo.InvariantCulture));
			return;
		}
		if (w [0] == "show") {
			foreach (GameObject root in GameObject.roots)
				Show (root.transform, "");
			return;
		}
		// A one-word line finds nothing. Hidden objects are searched only for SetActive, so
		// "Scene4 SetActive true" can show a hidden panel, while any other method needs the object
		// shown.
		GameObject g = w.Length > 1 ? Find (w [0], w [1] == "SetActive") : null;
		if (g == null) {
			Console.WriteLine ("No object " + w [0] + " is shown");
			return;
		}
		// The candidates are the GameObject itself, then its components in order. The first whose
		// type has a public method of that name, taking as many parameters as there are words
		// after it, is chosen. For "Scene6 ApplyLipstick 5" that is a one-parameter method.
		object target = g.components.Prepend<object> (g).FirstOrDefault (c => c.GetType ().GetMethod (w [1])?.GetParameters ().Length == w.Length - 2);
		if (target == null) {
			// Prints the rest of the line after the object name, such as "next" or "ApplyLipstick
			// 5".
			Console.WriteLine (w [0] + " has no method " + line.Substring (w [0].Length + 1));
			return;
		}
		// Only the third word is passed. A whole number goes as an int; otherwise bool.Parse reads
		// true or false and throws on anything else. With no third word, the method gets no
		// arguments.
		object[] args = w.Length > 2 ? new object[] { int.TryParse (w [2], out int n) ? n : bool.Parse (w [2]) } : null;
		target.GetType ().GetMethod (w [1]).Invoke (target, args);
	}

	public static GameObject Find(string name, bool hidden = false)
	{
		// Depth-first with a stack, so the last root and the last child are searched first, and
		// the first match in that order wins. Girl0 exists on four panels, and without hidden only
		// the active one can match.
		Stack<Transform> left = new Stack<Transform> (GameObject.roots.Select (g => g.transform));
		while (left.Count > 0) {
			Transform t = left.Pop ();
			if (t.gameObject.name == name && (hidden || t.gameObject.activeInHierarchy))
				return t.gameObject;
			// Children of an inactive object are still searched, which a hidden search needs.
			foreach (Transform child in t.children)
				left.Push (child);
		}
		return null;
	}

	static void Show(Transform t, string indent)
	{
		// An inactive object hides its whole subtree, matching activeInHierarchy.
		if (!t.gameObject.activeInHierarchy)
			return;
		string s = indent + t.gameObject.name;
		foreach (Component c in t.gameObject.components) {
			if (c is Image i)
				s += " [" + (i.sprite?.name ?? "no sprite") + ", fill " + i.fillAmount + "]";
			if (c is Text x)
				s += " \"" + x.text + "\"";
		}
		Console.WriteLine (s);
		foreach (Transform child in t.children)
			Show (child, indent + "  ");
	}

	static void StartScene()
	{
		StartScene start = new GameObject ("StartScene").AddComponent<StartScene> ();
		// Sound and IAP are prefabs, so as roots they stay inactive and never wake; only copies
		// made from them run their scripts.
		start.sound = new GameObject ("Sound") { isPrefab = true };
		start.sound.AddComponent<AudioSource> ();
		GameObject iap = new GameObject ("IAP") { isPrefab = true };
		iap.AddComponent<Ads_Script> ();
		// IAPPreFab is a non-public instance field of StartScene, so it is set through reflection.
		typeof (StartScene).GetField ("IAPPreFab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (start, iap);
		start.LoadingPanel = Make ("LoadingPanel", start.transform, false);
	}

	static void Scene2()
	{
		locks = new List<GameObject> ();
		// Nine slots let a panel's index match its scene number; slots 0 and 1 stay null. Only
		// Scene2 starts active.
		Transform[] panels = new Transform[9];
		for (int p = 2; p <= 8; p++)
			panels [p] = Make ("Scene" + p, null, p == 2);

		SceneTwo two = panels [2].gameObject.AddComponent<SceneTwo> ();
		// Each panel gets its own Girl0 to Girl2, with sprites girl0 to girl2.
		two.Girls = Girls (panels [2]);
		two.Scene2 = panels [2];
		two.Scene3 = panels [3];

		SceneThree three = panels [3].gameObject.AddComponent<SceneThree> ();
		three.Girls = Girls (panels [3]);
		three.dirties = new List<GameObject> { Picture ("Dirt", panels [3], "dirt").gameObject };
		three.SoapLayer = Picture ("SoapLayer", panels [3], "soap");
		three.FaceWashLayer = Picture ("FaceWashLayer", panels [3], "facewash");
		three.ScrubLayer = Picture ("ScrubLayer", panels [3], "scrub");
		// These sprites sit on no image. FaceTool.Apply compares the Applier's sprite with them by
		// reference to choose a layer.
		three.soap_applier = new Sprite { name = "soap_applier" };
		three.Facewash_applier = new Sprite { name = "Facewash_applier" };
		three.Scrub_applier = new Sprite { name = "Scrub_applier" };
		// The Applier starts with no sprite, and both tools carry a FaceTool pointing back at this
		// SceneThree.
		three.Applier = Picture ("Applier", panels [3], null).gameObject;
		three.Remover = Picture ("Remover", panels [3], "remover").gameObject;
		three.Applier.AddComponent<FaceTool> ().scene = three;
		three.Remover.AddComponent<FaceTool> ().scene = three;
		three.Scene2 = panels [2];
		three.Scene4 = panels [4];

		SceneSix six = panels [6].gameObject.AddComponent<SceneSix> ();
		six.Girls = Girls (panels [6]);
		// One array serves Scene6's wigs and Scene7, so both scenes hold the same Sprite objects.
		// The wigs are named Wig1 to Wig6, with sprites hair1 to hair6.
		Sprite[] hairs = Sprites ("Hair");
		six.hairs = Wigs (panels [6], hairs).Select (t => t.gameObject).ToArray ();
		six.HairScroller = Scroller (panels [6], "Hair");
		six.Blusher = Picture ("Blusher", panels [6], null);
		six.BlusherScroller = Scroller (panels [6], "Blusher");
		six.blushers = Sprites ("Blusher");
		six.lipstick = Picture ("Lipstick", panels [6], null);
		six.lipstickScroller = Scroller (panels [6], "Lips");
		six.lipsticks = Sprites ("Lips");
		six.Scene5 = panels [5];
		six.Scene7 = panels [7];

		SevenScript seven = panels [7].gameObject.AddComponent<SevenScript> ();
		seven.Girls = Girls (panels [7]);
		seven.Hair = Wigs (panels [7], hairs);
		seven.Hairs = hairs;
		seven.Blusher = Picture ("Blusher", panels [7], null);
		// The blusher and lipstick sprites are shared with Scene6 as well.
		seven.Blushers = six.blushers;
		seven.lipstick = Picture ("Lipstick", panels [7], null);
		seven.lipsticks = six.lipsticks;
		seven.crown = Picture ("Crown", panels [7], null);
		seven.CrownScroller = Scroller (panels [7], "Crown");
		seven.crowns = Sprites ("Crown");
		seven.eyeshadow = Picture ("EyeShadow", panels [7], null);
		seven.EyeShadowScroller = Scroller (panels [7], "Eye");
		seven.eyeshadows = Sprites ("Eye");
		seven.neckless = Picture ("Necklace", panels [7], null);
		seven.NecklessScroller = Scroller (panels [7], "Necklace");
		seven.necklesses = Sprites ("Necklace");
		seven.Scene6 = panels [6];
		seven.Scene8 = panels [8];

		// Built after every Scroller call has filled locks: 18 icons, three from each of six
		// lists.
		new GameObject ("CheckOptions").AddComponent<CheckOptions> ().locks = locks.ToArray ();
		Toast toast = new GameObject ("Toast").AddComponent<Toast> ();
		// ToastText is built hidden, so a toast shows only while Toast.Show has made it active.
		toast.text = new GameObject ("ToastText", toast.transform, false).AddComponent<Text> ();
	}

	static Transform Make(string name, Transform parent, bool active = true)
	{
		return new GameObject (name, parent, active).transform;
	}

	static Transform Picture(string name, Transform parent, string sprite, bool active = true)
	{
		Image image = new GameObject (name, parent, active).AddComponent<Image> ();
		image.sprite = sprite == null ? null : new Sprite { name = sprite };
		return image.transform;
	}

	static Transform[] Girls(Transform panel)
	{
		return Enumerable.Range (0, 3).Select (i => Picture ("Girl" + i, panel, "girl" + i)).ToArray ();
	}

	static Transform[] Wigs(Transform panel, Sprite[] hairs)
	{
		return hairs.Select ((s, i) => Picture ("Wig" + (i + 1), panel, s.name, false)).ToArray ();
	}

	static Sprite[] Sprites(string kind)
	{
		// Names are lowercased and numbered from 1, so "Lips" gives lips1 to lips6.
		return Enumerable.Range (1, 6).Select (i => new Sprite { name = kind.ToLower () + i }).ToArray ();
	}

	/// <summary>
	/// A hidden list of six items; 4 to 6 are locked behind an icon named by the unlock flag.
	/// </summary>
	static Transform Scroller(Transform panel, string kind)
	{
		// The list stays hidden until opened, and items 1 to 3 carry no lock.
		Transform list = Make (kind + "Scroller", panel, false);
		for (int i = 1; i <= 6; i++) {
			Transform item = Make (kind + "Item" + i, list);
			if (i > 3)
				locks.Add (Make (kind + i, item).gameObject);
		}
		return list;
	}
}
