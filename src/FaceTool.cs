using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the Applier and the Remover of SceneThree; each tool's drag calls its method.
/// </summary>
public class FaceTool : MonoBehaviour {

	public SceneThree scene;

	/// <summary>
	/// Puts on the product whose sprite the Applier holds, then hands over to the Remover.
	/// </summary>
	public void Apply()
	{
		Sprite product = scene.Applier.GetComponent<Image> ().sprite;
		Transform layer = product == scene.soap_applier ? scene.SoapLayer : product == scene.Facewash_applier ? scene.FaceWashLayer : scene.ScrubLayer;
		layer.gameObject.SetActive (true);
		layer.GetComponent<Image> ().fillAmount = 1;
		scene.Applier.SetActive (false);
		scene.Remover.SetActive (true);
	}

	public void Remove()
	{
		EventManager.CallHideScrubs ();
		foreach (GameObject g in scene.dirties) {
			g.SetActive (false);
		}
		GlobalValues.is_face_clean = true;
	}
}
