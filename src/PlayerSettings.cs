/// <summary>
/// The picks shared between steps, each a 0-based index.
/// </summary>
public class PlayerSettings {

	public static int face;
	public static int hair;
	public static int blushser;
	public static int lipstick;
	public static int crown;
	public static int eyeshadow;
	public static int neckless;
}
