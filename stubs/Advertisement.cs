// Stands in for the ad network: it has no ad ready, unless a test makes one ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;

		public static bool IsReady ()
		{
			return ready;
		}

		public static void Show ()
		{
			Debug.Log ("Full-screen ad shown");
			ready = false;
		}
	}
}
