/// <summary>
/// Raises HideScrubs for every subscriber, doing nothing while none is subscribed.
/// </summary>
public class EventManager {

	public static event System.Action HideScrubs;

	public static void CallHideScrubs()
	{
		if (HideScrubs != null)
			HideScrubs ();
	}
}
