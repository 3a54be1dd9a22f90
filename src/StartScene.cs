/*
 * Sets up the start screen. The static flags outlive scene reloads, so returning here does not
 * create a second persistent sound object or a second IAP prefab instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

	public GameObject sound;

	private GameObject soundObj;
	public static AudioSource audio;
	public static bool initialized = false;


	public static bool preFabLoded = false;

	[SerializeField]
	private GameObject IAPPreFab;

	public Transform LoadingPanel;

	void Start()
	{
		if (initialized == false) {
			soundObj = Instantiate (sound, Vector3.zero, Quaternion.identity);
			audio = soundObj.GetComponent<AudioSource> ();
			// This keeps the music object alive across later scene loads. The static audio field
			// gives other code access to it.
			DontDestroyOnLoad (soundObj);
			initialized = true;
		}

		if (!preFabLoded) {

			Instantiate (IAPPreFab);
			preFabLoded = true;
		}
	}


	public void Play()
	{
		// The loading panel is shown before the asynchronous load of "Scene2" begins, so it covers
		// the wait.
		LoadingPanel.gameObject.SetActive (true);
		SceneManager.LoadSceneAsync("Scene2");
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.princesssalon");
	}

	public void LikeUs()
	{
		Application.OpenURL ("https://www.facebook.com/samplecreators/");
	}







}
