using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's string table, read once from Resources/strings.txt: one id=text line each.
/// </summary>
public class GTXTStorageLoc
{
	static GTXTStorageLoc s_Instance;

	Dictionary<string, string> texts = new Dictionary<string, string>();

	public static GTXTStorageLoc Instance
	{
		get
		{
			if( s_Instance == null )
			{
				s_Instance = new GTXTStorageLoc();
				foreach( string line in Resources.Load<TextAsset>( "strings" ).text.Split( '\n' ) )
				{
					int i = line.IndexOf( '=' );
					if( i > 0 )
					{
						s_Instance.texts[line.Substring( 0, i )] = line.Substring( i + 1 ).TrimEnd( '\r' );
					}
				}
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// The text of id formatted with args; an unknown id gives the id back.
	/// </summary>
	public string Get( string id, params object[] args )
	{
		string text;
		if( !texts.TryGetValue( id, out text ) )
		{
			return id;
		}
		return string.Format( text, args );
	}
}
