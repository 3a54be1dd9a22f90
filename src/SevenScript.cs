/*
 * Handles the crown, eye shadow and necklace step. It uses the same pattern as the earlier step:
 * options 4 and up are unlocked by an ad, and applied options are saved as zero-based indices in
 * PlayerSettings. On enable it rebuilds the look so far from PlayerSettings: face, hair, blush and
 * lipstick. Hair objects are toggled on and off, while blush and lipstick are sprite swaps.
 */
using UnityEngine;
using UnityEngine.UI;

public class SevenScript : MonoBehaviour {

	public Transform crown;
	public Transform CrownScroller;
	public Sprite[] crowns;

	public Transform eyeshadow;
	public Transform EyeShadowScroller;
	public Sprite[] eyeshadows;


	public Transform neckless;
	public Transform NecklessScroller;
	public Sprite[] necklesses;

	public Transform[] Hair;
	public Sprite[] Hairs;

	public Transform Blusher;
	public Sprite[] Blushers;

	public Transform lipstick;
	public Sprite[] lipsticks;

	public Transform Scene6;
	public Transform Scene8;
	private int index;

	public Transform[] Girls;

	bool locked = false;
	bool locked1 = false;
	bool locked2 = false;

	private void OnEnable()
	{
		hideAll();
		index = PlayerSettings.face;

		Girls [index].gameObject.SetActive (true);
		// All hair objects are hidden first, so that only the saved hair remains shown.
		foreach(Transform t in Hair)
		{
			t.gameObject.SetActive (false);
		}
		// PlayerSettings.hair is zero-based, as written by SetWig, and must lie within Hair.
		Hair [PlayerSettings.hair].gameObject.SetActive (true);

		// These indices are zero-based, as stored by ApplyBlusher and ApplyLipstick, so they index
		// the sprite arrays directly.
		Blusher.gameObject.GetComponent<Image> ().sprite = Blushers [PlayerSettings.blushser];
		lipstick.gameObject.GetComponent<Image> ().sprite = lipsticks [PlayerSettings.lipstick];
	}

	void hideAll()
	{
		for (int i = 0; i < Girls.Length; i++)
		{
			Girls[i].gameObject.SetActive(false);
		}
	}

	public void ApplyCrown(int i)
	{
		// The unlock flag is named "Crown" plus the option number, for example "Crown4". It stays
		// locked until an ad call returns true.
		if (i > 3 && GlobalValues.Get_ppf_by_name("Crown" + i)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ()) 
			{
				GlobalValues.Set_ppf_by_name ("Crown" + i, 1);
				CheckOptions.Current.checkStatus ();
			} 

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}

			return;
		}

		crown.gameObject.GetComponent<Image> ().sprite = crowns[i-1];
		PlayerSettings.crown = i - 1;
		CrownScroller.gameObject.SetActive (false);
	}

	public void ApplyEyeShadow(int i)
	{
		// Same unlock rule as the crowns, but with keys such as "Eye5".
		if (i >3 && GlobalValues.Get_ppf_by_name("Eye" + i)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ()) 
			{
				GlobalValues.Set_ppf_by_name ("Eye" + i, 1);
				CheckOptions.Current.checkStatus ();
			}

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}
			return;
		}

		eyeshadow.gameObject.GetComponent<Image> ().sprite = eyeshadows[i-1];
		PlayerSettings.eyeshadow = i - 1;
		EyeShadowScroller.gameObject.SetActive (false);
	}

	public void ApplyNeckless(int i)
	{
		// The key prefix here is "Necklace", for example "Necklace6".
		if (i > 3 && GlobalValues.Get_ppf_by_name("Necklace" + i)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ()) 
			{
				GlobalValues.Set_ppf_by_name ("Necklace" + i, 1);
				CheckOptions.Current.checkStatus ();
			}

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}

			return;
		}

		neckless.gameObject.GetComponent<Image> ().sprite = necklesses[i-1];
		PlayerSettings.neckless = i - 1;
		NecklessScroller.gameObject.SetActive (false);
	}

	/// <summary>
	/// These three methods each activate one scroller and hide the other two.
	/// </summary>
	public void ShowCrowns()
	{
		CrownScroller.gameObject.SetActive (true);
		EyeShadowScroller.gameObject.SetActive (false);
		NecklessScroller.gameObject.SetActive (false);
	}

	public void ShowEyeShadow()
	{
		CrownScroller.gameObject.SetActive (false);
		EyeShadowScroller.gameObject.SetActive (true);
		NecklessScroller.gameObject.SetActive (false);
	}

	public void ShowNeckless()
	{
		CrownScroller.gameObject.SetActive (false);
		EyeShadowScroller.gameObject.SetActive (false);
		NecklessScroller.gameObject.SetActive (true);
	}

	public void next()
	{
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene8.gameObject.SetActive (true);
	}

	public void previous()
	{
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene6.gameObject.SetActive (true);
	}
}
