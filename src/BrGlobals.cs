/// <summary>
/// Values shared across the game's scripts.
/// </summary>
public static class BrGlobals
{
	/// <summary>
	/// The scene's menu, set by Menu2D.Awake.
	/// </summary>
	public static Menu2D menu;

	/// <summary>
	/// The ad config server; by default the config stand-in on this machine.
	/// </summary>
	public static string AD_SERVER = "http://127.0.0.1:8377";

	public static string GameTitle = "YOUR_GAME_TITLE";
	public static string version = "1.0";
}
