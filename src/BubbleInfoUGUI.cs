using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The scene's message bubble. Its object stays active so that the static call finds it; the
/// Text's object is what shows and hides.
/// </summary>
public class BubbleInfoUGUI : MonoBehaviour
{
	public Text text;

	static BubbleInfoUGUI s_Instance;

	void Awake()
	{
		s_Instance = this;
	}

	/// <summary>
	/// Shows str for two seconds; a new text restarts the two seconds.
	/// </summary>
	public static void s_ShowText( string str )
	{
		if( s_Instance != null )
		{
			s_Instance.text.text = str;
			s_Instance.text.gameObject.SetActive( true );
			s_Instance.StopAllCoroutines();
			s_Instance.StartCoroutine( s_Instance.HideDelay( 2.0f ) );
		}
	}

	IEnumerator HideDelay( float time )
	{
		float timer = Time.realtimeSinceStartup + time;
		while( Time.realtimeSinceStartup < timer )
		{
			yield return null;
		}
		text.gameObject.SetActive( false );
	}
}
