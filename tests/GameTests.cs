/*
 * Plays the game through Program.Run, with the same text commands the console example reads. Each
 * test then checks which objects are active, what sprites and fills the images show, what is saved
 * and which static references are set. xUnit makes a new instance for each test, and the engine
 * keeps its state in static fields, so the constructor resets that state and loads a fresh start
 * scene. Open jumps straight to a panel with girl 2 picked. Tests that need an ad set
 * Advertisement.ready, which showing an ad clears.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests play the scenes that example/ builds, one at a time in this one class.
public class GameTests {

	public GameTests()
	{
		// Objects kept by DontDestroyOnLoad in an earlier test would survive the next load.
		// Clearing kept lets LoadScene drop them, which OpeningMakesMusicAndAdsOnce relies on when
		// it counts them.
		foreach (GameObject g in GameObject.roots)
			g.kept = false;
		// These statics outlive each test instance, and no ad is ready unless a test sets one.
		StartScene.initialized = StartScene.preFabLoded = GlobalValues.is_face_clean = Advertisement.ready = false;
		// With no saved flags, items 4 to 6 of every list start locked.
		PlayerPrefs.DeleteAll ();
		PlayerSettings.hair = PlayerSettings.blushser = PlayerSettings.lipstick = 0;
		Program.Register ();
		SceneManager.LoadScene ("StartScene");
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	static bool[] Shown(params string[] names)
	{
		// Find is called without hidden, so true means active in the hierarchy.
		return names.Select (n => Program.Find (n) != null).ToArray ();
	}

	static Image Image(string name)
	{
		// Falls back to a hidden object, such as SoapLayer after it has been put away.
		return (Program.Find (name) ?? Program.Find (name, true)).GetComponent<Image> ();
	}

	static void Open(string panel)
	{
		// Jumps to a panel with girl 2 picked and skips the panels between. SetActive works on the
		// hidden panel because Run searches hidden objects for that method.
		Run ("StartScene Play", "Scene2 applyFilter 2", "Scene2 SetActive false", panel + " SetActive true");
	}

	[Fact]
	public void OpeningMakesMusicAndAdsOnce()
	{
		Run ("StartScene Play", "Scene2 previous", "StartScene Play", "Scene2 previous");
		// The prefabs carry the same components, so only non-prefab roots are counted. After two
		// visits to the start scene there must be one copy of each, and the statics must point at
		// those copies.
		GameObject[] made = GameObject.roots.Where (g => !g.isPrefab).ToArray ();
		Assert.Same (StartScene.audio, Assert.Single (made, g => g.GetComponent<AudioSource> () != null).GetComponent<AudioSource> ());
		Assert.Same (Ads_Script.current, Assert.Single (made, g => g.GetComponent<Ads_Script> () != null).GetComponent<Ads_Script> ());
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsScene2()
	{
		// LoadingPanel starts hidden, and this reference still answers after its scene is
		// unloaded.
		GameObject loading = Program.Find ("LoadingPanel", true);
		Run ("StartScene Play");
		Assert.True (loading.activeSelf);
		Assert.Equal (new[] { true, false }, Shown ("Scene2", "StartScene"));
	}

	[Fact]
	public void RateUsAndLikeUsOpenTheirPages()
	{
		StringWriter output = new StringWriter ();
		// Opened pages are printed, so the output is captured to read them.
		Console.SetOut (output);
		Run ("StartScene RateUs", "StartScene LikeUs");
		Assert.Contains ("Opening https://play.google.com/store/apps/details?id=com.example.princesssalon", output.ToString ());
		Assert.Contains ("Opening https://www.facebook.com/samplecreators/", output.ToString ());
	}

	[Fact]
	public void PickedGirlAloneShows()
	{
		Run ("StartScene Play", "Scene2 applyFilter 1");
		Assert.Equal (new[] { false, true, false }, Shown ("Girl0", "Girl1", "Girl2"));
		Assert.Equal (1, PlayerSettings.face);
	}

	[Fact]
	public void Scene2NextAndPreviousTryAnAd()
	{
		Run ("StartScene Play");
		Advertisement.ready = true;
		Run ("Scene2 next");
		// Showing an ad clears ready, so false proves that one was shown.
		Assert.False (Advertisement.ready);
		Assert.Equal (new[] { false, true }, Shown ("Scene2", "Scene3"));
		Run ("Scene3 previous");
		Advertisement.ready = true;
		Run ("Scene2 previous");
		Assert.False (Advertisement.ready);
		Assert.Equal (new[] { true }, Shown ("StartScene"));
	}

	[Fact]
	public void CleaningTheFace()
	{
		Run ("StartScene Play", "Scene2 applyFilter 2", "Scene2 next");
		// The girl picked as 2 shows and the dirt is on, while neither tool shows before a product
		// is picked.
		Assert.Equal (new[] { true, false, true, false, false }, Shown ("Girl2", "Girl0", "Dirt", "Applier", "Remover"));
		Run ("Scene3 applyLayer 0", "Applier Apply", "Scene3 applyLayer 1");
		Assert.Equal (new[] { false, false, true, false }, Shown ("SoapLayer", "FaceWashLayer", "Applier", "Remover"));
		// Switching product puts the soap away with fill 0 and loads the face wash onto the
		// Applier.
		Assert.Equal (0, Image ("SoapLayer").fillAmount);
		Assert.Equal ("Facewash_applier", Image ("Applier").sprite.name);
		Run ("Applier Apply", "Scene3 next");
		Assert.Equal (1, Image ("FaceWashLayer").fillAmount);
		// Calling next before removing leaves the scene as it is.
		Assert.Equal (new[] { true, false, true }, Shown ("Scene3", "Applier", "Remover"));
		Run ("Remover Remove", "Scene3 next");
		// After Remove, next halves the layer's fill and stays on Scene3; only half a second later
		// does next reach Scene4.
		Assert.Equal (0.5f, Image ("FaceWashLayer").fillAmount);
		Assert.Equal (new[] { true, false }, Shown ("Scene3", "Dirt"));
		Run ("wait 0.5", "Scene3 next");
		Assert.Equal (new[] { false, true }, Shown ("Scene3", "Scene4"));
		Run ("Scene4 SetActive false", "Scene3 SetActive true");
		// The face stays clean when Scene3 is shown again.
		Assert.Equal (new[] { false }, Shown ("Dirt"));
	}

	[Fact]
	public void Scene6ShowsPickedGirl()
	{
		Open ("Scene6");
		Assert.Equal (new[] { false, false, true }, Shown ("Girl0", "Girl1", "Girl2"));
	}

	[Fact]
	public void LockedItemWithNoAdShowsToast()
	{
		Open ("Scene6");
		Run ("Scene6 ShowLipsticks", "Scene6 ApplyLipstick 5");
		// Item 5 is locked and no ad is ready, so a toast shows and the lipstick stays unset.
		Assert.Equal ("Sorry no ad available.Try again later.", Program.Find ("ToastText").GetComponent<Text> ().text);
		Assert.Null (Image ("Lipstick").sprite);
		Run ("wait 1");
		// After one second the toast and the open list still show. By 1.5 seconds the toast is
		// gone, and picking an unlocked item applies it and closes the list.
		Assert.Equal (new[] { true, true }, Shown ("ToastText", "LipsScroller"));
		Run ("wait 0.5", "Scene6 ApplyLipstick 3");
		Assert.Equal (new[] { false, false }, Shown ("ToastText", "LipsScroller"));
		Assert.Equal ("lips3", Image ("Lipstick").sprite.name);
	}

	[Fact]
	public void LockedItemUnlocksWhenAnAdIsShown()
	{
		Open ("Scene6");
		Run ("Scene6 ShowHairs");
		Assert.Equal (new[] { true }, Shown ("Hair5"));
		Advertisement.ready = true;
		Run ("Scene6 SetWig 5");
		// A shown ad saves the flag as 1 and hides only that icon. The wig goes on only when the
		// item is picked again, which also closes the list.
		Assert.Equal (1, GlobalValues.Get_ppf_by_name ("Hair5"));
		Assert.Equal (new[] { false, false, true }, Shown ("Hair5", "Wig5", "Hair6"));
		Run ("Scene6 SetWig 5");
		Assert.Equal (new[] { true, false }, Shown ("Wig5", "HairScroller"));
	}

	[Fact]
	public void Scene6ListsOpenOneAtATime()
	{
		Open ("Scene6");
		Run ("Scene6 ShowHairs", "Scene6 ShowLipsticks");
		// Opening one list closes the others.
		Assert.Equal (new[] { false, false, true }, Shown ("HairScroller", "BlusherScroller", "LipsScroller"));
	}

	[Fact]
	public void Scene6NextAndPrevious()
	{
		Open ("Scene6");
		Run ("Scene6 next", "Scene7 previous", "Scene6 previous");
		// Next then previous returns to Scene6, and previous from Scene6 goes to Scene5.
		Assert.Equal (new[] { false, false, true }, Shown ("Scene6", "Scene7", "Scene5"));
	}

	[Fact]
	public void Scene7ShowsThePicksOfScene6()
	{
		Open ("Scene6");
		Run ("Scene6 SetWig 2", "Scene6 ApplyBlusher 3", "Scene6 ApplyLipstick 1", "Scene6 next");
		// Scene7 shows the girl, wig and sprites picked in Scene6.
		Assert.Equal (new[] { true, false, true, false }, Shown ("Girl2", "Girl0", "Wig2", "Wig1"));
		Assert.Equal ("blusher3", Image ("Blusher").sprite.name);
		Assert.Equal ("lips1", Image ("Lipstick").sprite.name);
	}

	[Fact]
	public void Scene7ItemsKeepTheLockRule()
	{
		Open ("Scene7");
		Run ("Scene7 ShowNeckless", "Scene7 ApplyNeckless 4", "Scene7 ApplyCrown 2");
		// A locked necklace with no ad shows a toast and keeps its list open, while the unlocked
		// crown applies.
		Assert.Equal (new[] { true, true }, Shown ("ToastText", "NecklaceScroller"));
		Advertisement.ready = true;
		Run ("Scene7 ApplyEyeShadow 6", "Scene7 ApplyEyeShadow 6");
		Assert.Equal (1, GlobalValues.Get_ppf_by_name ("Eye6"));
		// After two picks of eye shadow 6 with an ad ready, its flag is saved and it is applied;
		// the necklace stays empty.
		Assert.Equal (new[] { "crown2", "eye6", null }, new[] { "Crown", "EyeShadow", "Necklace" }.Select (n => Image (n).sprite?.name));
	}

	[Fact]
	public void Scene7ListsAndSteps()
	{
		Open ("Scene7");
		Run ("Scene7 ShowCrowns", "Scene7 ShowEyeShadow");
		// As in Scene6, only one list is open at a time, and next and previous lead to Scene8 and
		// Scene6.
		Assert.Equal (new[] { false, true, false }, Shown ("CrownScroller", "EyeScroller", "NecklaceScroller"));
		Run ("Scene7 next");
		Assert.Equal (new[] { false, true }, Shown ("Scene7", "Scene8"));
		Run ("Scene8 SetActive false", "Scene7 SetActive true", "Scene7 previous");
		Assert.Equal (new[] { false, true }, Shown ("Scene7", "Scene6"));
	}
}
