using UnityEngine;
using System.Collections;

/// <summary>
/// A screen or panel that fades through its CanvasGroup. Times are in real seconds.
/// </summary>
public class UiElement : MonoBehaviour
{
	/// <summary>
	/// Fades from the current alpha to alpha over time seconds and ends exactly at alpha.
	/// </summary>
	public IEnumerator CanvasGroupAlpha( float alpha, float time )
	{
		CanvasGroup group = GetComponent<CanvasGroup>();
		float from = group.alpha;
		float timer = Time.realtimeSinceStartup;
		float perc = 0;
		while( perc < 1 )
		{
			perc = (Time.realtimeSinceStartup - timer) / time;
			group.alpha = Mathf.Lerp( from, alpha, perc );
			yield return null;
		}
		group.alpha = alpha;
	}

	public IEnumerator DisableDelay( float time )
	{
		float timer = Time.realtimeSinceStartup + time;
		while( Time.realtimeSinceStartup < timer )
		{
			yield return null;
		}
		gameObject.SetActive( false );
	}

	public void Show()
	{
		StopAllCoroutines();
		gameObject.SetActive( true );
		StartCoroutine( CanvasGroupAlpha( 1, 0.25f ) );
	}

	public void Hide()
	{
		StopAllCoroutines();
		StartCoroutine( CanvasGroupAlpha( 0, 0.25f ) );
	}
}
