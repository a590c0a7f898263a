using UnityEngine;

/// <summary>
/// A menu button, shown and hidden with its screen.
/// </summary>
public class Button2D : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive( true );
	}

	public void Hide()
	{
		gameObject.SetActive( false );
	}
}
