using UnityEngine;

public class GlobalValues {

	public static bool is_face_clean = false;

	/// <summary>
	/// Saved unlock flags, such as "Blusher5"; 0 until the item is unlocked.
	/// </summary>
	public static int Get_ppf_by_name(string name)
	{
		return PlayerPrefs.GetInt (name, 0);
	}

	public static void Set_ppf_by_name(string name, int value)
	{
		PlayerPrefs.SetInt (name, value);
	}
}
