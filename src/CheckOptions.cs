using UnityEngine;

public class CheckOptions : MonoBehaviour {

	public static CheckOptions Current;
	public GameObject[] locks;

	void Awake()
	{
		Current = this;
	}

	void Start()
	{
		checkStatus ();
	}

	/// <summary>
	/// Each lock icon is named by its unlock flag, such as "Blusher5", and shows until that flag is saved.
	/// </summary>
	public void checkStatus()
	{
		foreach (GameObject g in locks) {
			g.SetActive (GlobalValues.Get_ppf_by_name (g.name) == 0);
		}
	}
}
