/*
 * Runs the cleansing step with soap, face wash and scrub layers. On enable it clears the dirt
 * marks if the face is already clean. It then shows the chosen face, resets all three layer fills
 * to zero and hides both the applier and the remover. applyLayer picks one product: it empties and
 * hides the other two layers and gives the applier that product's sprite. Each HideScrubs event
 * wipes down the active layer, and next only proceeds once every fill is 0.1 or less.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SceneThree : MonoBehaviour {

	public Transform[] Girls;
	public Transform SoapLayer;
	public Transform FaceWashLayer;
	public Transform ScrubLayer;

	public Transform Scene2;

	public Transform Scene4;

	public List<GameObject> dirties;

	public GameObject Applier;
	public GameObject Remover;
	public Sprite Facewash_applier;
	public Sprite Scrub_applier;
	public Sprite soap_applier;

	private void OnEnable()
	{
		checkdirt ();
		// This subscription is paired with the unsubscribe in OnDisable. Without that pairing,
		// re-enabling the panel would register the handler more than once.
		EventManager.HideScrubs += animateHideScrubs;
		hideAll();

		Girls [PlayerSettings.face].gameObject.SetActive (true);

		// The fills are reset on every entry, so leftovers from an earlier visit cannot block
		// next.
		FaceWashLayer.GetComponent<Image> ().fillAmount = 0;
		ScrubLayer.GetComponent<Image> ().fillAmount = 0;
		SoapLayer.GetComponent<Image> ().fillAmount = 0;
		Applier.SetActive (false);
		Remover.SetActive (false);
	}

	void OnDisable()
	{
		EventManager.HideScrubs -= animateHideScrubs;
	}

	void checkdirt()
	{
		Debug.Log ("checkdirt is calling.." + GlobalValues.is_face_clean);
		if (GlobalValues.is_face_clean) {
		
			foreach (GameObject g in dirties) {
				g.SetActive (false);
			}

		
		}
	}
	void Update () {
	
	}

	void hideAll()
	{
		for (int i = 0; i < Girls.Length; i++)
		{
			Girls[i].gameObject.SetActive(false);
		}
	}

	void hideLayers (GameObject g)
	{
		print ("Hides");
	
		g.SetActive(false);
	}

	public void applyLayer(int i)
	{
		Remover.SetActive (false);
		// 0 is soap, 1 is face wash and 2 is scrub. Only case 1 shows an ad. The chosen layer
		// itself is not activated or filled here.
		switch (i) {
		case 0:
			FaceWashLayer.GetComponent<Image> ().fillAmount = 0;

			ScrubLayer.GetComponent<Image> ().fillAmount = 0;

			hideLayers (FaceWashLayer.gameObject);
			hideLayers(ScrubLayer.gameObject);
			Applier.GetComponent<Image> ().sprite = soap_applier;
			break;
		case 1:
			Ads_Script.current.ShowFullScreenAd ();
			ScrubLayer.GetComponent<Image> ().fillAmount = 0;
			SoapLayer.GetComponent<Image> ().fillAmount = 0;
			hideLayers (ScrubLayer.gameObject);
			hideLayers(SoapLayer.gameObject);
			Applier.GetComponent<Image> ().sprite = Facewash_applier;
			break;
		case 2:

			FaceWashLayer.GetComponent<Image> ().fillAmount = 0;

			SoapLayer.GetComponent<Image> ().fillAmount = 0;
			hideLayers (FaceWashLayer.gameObject);
			hideLayers(SoapLayer.gameObject);
			Applier.GetComponent<Image> ().sprite = Scrub_applier;
			break;


		}
		Applier.SetActive (true);
	}

	void animateHideScrubs()
	{

		// Only the first active layer in this order is reduced per event: face wash, then soap,
		// then scrub. Example: a fill of 1.0 drops to 0.5, and animate sets it to 0 after half a
		// second.
		if (FaceWashLayer.gameObject.activeInHierarchy) {

			FaceWashLayer.gameObject.GetComponent<Image> ().fillAmount -= 0.5f;
			StartCoroutine(animate(FaceWashLayer.gameObject));		}

		else if(SoapLayer.gameObject.activeInHierarchy) {

			SoapLayer.gameObject.GetComponent<Image> ().fillAmount -= 0.5f;
			StartCoroutine(animate(SoapLayer.gameObject));
		}
		else if (ScrubLayer.gameObject.activeInHierarchy) {

			ScrubLayer.gameObject.GetComponent<Image> ().fillAmount -= 0.5f;
			StartCoroutine(animate(ScrubLayer.gameObject));		}
	}

	IEnumerator animate(GameObject layer)
	{
		yield return new WaitForSeconds (0.5f);
		layer.GetComponent<Image> ().fillAmount =0;

	}

	public void next()
	{
		// Leaving is blocked while any layer is more than 10 percent filled.
		if (SoapLayer.gameObject.GetComponent<Image> ().fillAmount >0.1 || ScrubLayer.gameObject.GetComponent<Image> ().fillAmount > 0.1 || FaceWashLayer.gameObject.GetComponent<Image> ().fillAmount > 0.1)
			return;
		
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene4.gameObject.SetActive (true);
	}

	public void previous()
	{
		Ads_Script.current.ShowFullScreenAd ();
		transform.gameObject.SetActive (false);
		Scene2.gameObject.SetActive (true);
	}
}
