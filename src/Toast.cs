/*
 * Shows a message on its Text object, then a coroutine hides that object after the given seconds.
 * Toast.current points to the last woken instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Toast : MonoBehaviour {

	public static Toast current;
	public Text text;

	void Awake()
	{
		current = this;
	}

	public void Show(string message, float seconds)
	{
		text.text = message;
		text.gameObject.SetActive (true);
		StartCoroutine (hide (seconds));
	}

	IEnumerator hide(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		text.gameObject.SetActive (false);
	}
}
