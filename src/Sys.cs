using UnityEngine;

/// <summary>
/// Store pages and saved settings.
/// </summary>
public static class Sys
{
	public static void MoreGame()
	{
		Application.OpenURL( "market://search?q=pub:" + Application.companyName );
	}

	public static void RateGame()
	{
		Application.OpenURL( "market://details?id=" + Application.identifier );
	}

	/// <summary>
	/// Writes value under key in PlayerPrefs; type 0 is an int, read back with GetInt.
	/// </summary>
	public static void InitLine( string key, string value, int type )
	{
		if( type == 0 )
		{
			PlayerPrefs.SetInt( key, int.Parse( value ) );
		}
	}
}
