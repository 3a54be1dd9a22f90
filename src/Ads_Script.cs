using UnityEngine;
using UnityEngine.Advertisements;

public class Ads_Script : MonoBehaviour {

	public static Ads_Script current;

	void Awake()
	{
		current = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Shows a full-screen ad when the ad network has one ready, and says whether it did.
	/// </summary>
	public bool ShowFullScreenAd()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			return true;
		}
		return false;
	}
}
