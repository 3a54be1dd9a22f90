/*
 * Handles the hair, blush and lipstick step of the makeover. On enable it shows only the face
 * picked earlier. Each category has a scroller panel, and only one panel is shown at a time.
 * Choosing an option either unlocks it with a full-screen ad or applies it and saves its
 * zero-based index in PlayerSettings for the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSix : MonoBehaviour {

	public Transform HairScroller;
	public GameObject[] hairs;
	public Transform Blusher;
	public Transform BlusherScroller;
	public Sprite[] blushers;
	public Transform lipstick;
	public Transform lipstickScroller;
	public Sprite[] lipsticks;
	public Transform Scene5;
	public Transform Scene7;
	private int index;
	public Transform[] Girls;

	bool locked = false;
	bool locked1 = false;
	bool locked2 = false;

	private void OnEnable()
	{
		hideAll ();
		index = PlayerSettings.face;

		// PlayerSettings.face must be a valid index into Girls. hideAll runs first, so only this
		// face stays visible.
		Girls [index].gameObject.SetActive (true);
	}

	void hideAll()
	{
		for (int i = 0; i < Girls.Length; i++)
		{
			Girls[i].gameObject.SetActive(false);
		}
	}

	public void ApplyHair(int i)
	{
	}

	public void ApplyBlusher(int i)
	{
		// Options 1 to 3 are always free. Example: i = 5 with no stored "Blusher5" flag shows an
		// ad. If the ad call returns true, the flag is saved as 1 and the option lists are
		// refreshed. The blush is only applied when the player taps the option again.
		if (i > 3 && GlobalValues.Get_ppf_by_name("Blusher" + i)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ())
			{
				GlobalValues.Set_ppf_by_name ("Blusher" + i, 1);
				CheckOptions.Current.checkStatus ();
			}

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}
			return;
		}

		// Buttons pass one-based numbers, so i = 1 selects blushers[0] and stores 0.
		Blusher.gameObject.GetComponent<Image> ().sprite = blushers [i - 1];
		PlayerSettings.blushser = i-1;
		BlusherScroller.gameObject.SetActive (false);
	}

	public void ApplyLipstick(int i)
	{
		if (i > 3 && GlobalValues.Get_ppf_by_name("Lips" + i)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ()) 
			{
				GlobalValues.Set_ppf_by_name ("Lips" + i, 1);
				CheckOptions.Current.checkStatus ();
			}

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}

			return;
		}

		lipstick.gameObject.GetComponent<Image> ().sprite = lipsticks[i-1];
		PlayerSettings.lipstick = i - 1;
		lipstickScroller.gameObject.SetActive (false);
	}

	public void ShowHairs()
	{
		HairScroller.gameObject.SetActive (true);
		BlusherScroller.gameObject.SetActive (false);
		lipstickScroller.gameObject.SetActive (false);
	}

	public void ShowBlushers()
	{
		HairScroller.gameObject.SetActive (false);
		BlusherScroller.gameObject.SetActive (true);
		lipstickScroller.gameObject.SetActive (false);
	}

	public void ShowLipsticks()
	{
		HairScroller.gameObject.SetActive (false);
		BlusherScroller.gameObject.SetActive (false);
		lipstickScroller.gameObject.SetActive (true);
	}

	public void next()
	{
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene7.gameObject.SetActive (true);
	}

	public void previous()
	{
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene5.gameObject.SetActive (true);
	}

	public void SetWig(int a)
	{
		if (a > 3 && GlobalValues.Get_ppf_by_name("Hair" + a)==0)
		{
			if (Ads_Script.current.ShowFullScreenAd ()) 
			{
				GlobalValues.Set_ppf_by_name ("Hair" + a, 1);
				CheckOptions.Current.checkStatus ();
			} 

			else
			{
				Toast.current.Show ("Sorry no ad available.Try again later.", 1.5f);
			}

			return;
		}

		// Every hair object is hidden before hairs[a - 1] is shown, so exactly one hair stays
		// active.
		foreach (GameObject g in hairs) {
			g.SetActive (false);
		}
		hairs [a - 1].SetActive (true);
		PlayerSettings.hair = a-1;
		HairScroller.gameObject.SetActive (false);
	}
}
