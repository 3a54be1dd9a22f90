/*
 * Face selection step. applyFilter stores the chosen index in PlayerSettings.face, which later
 * steps read to show the same face.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTwo : MonoBehaviour {

	public Transform[] Girls;
	public Transform Scene2;

	public Transform Scene3;

	public void next()
	{
		Ads_Script.current.ShowFullScreenAd ();
		Scene2.gameObject.SetActive (false);
		Scene3.gameObject.SetActive (true);
	}

	public void previous()
	{
		Ads_Script.current.ShowFullScreenAd ();
		SceneManager.LoadScene ("StartScene");
	}

	public void applyFilter(int index)
	{
		hideAll();
		PlayerSettings.face = index;
		// The index must lie within Girls. Otherwise this line throws after every face has already
		// been hidden.
		Girls [index].gameObject.SetActive (true);
	
	}



	void hideAll()
	{
		for (int i = 0; i < Girls.Length; i++)
		{
		
			Girls[i].gameObject.SetActive(false);
		}
	}
}
