/*
 * Base for 2D menu controllers that fade UI screens in and out and block clicks briefly after each
 * change. ShowScreen and HideScreen reset a shared timer and clear the clickable flag, and Update
 * sets IsClickable back to true once 0.3 seconds of real time have passed since then.
 */
using UnityEngine;

public abstract class AbstractMenu2D : MonoBehaviour {

	public int menuState;

	float clickableTimer = 0f;
	bool clickable = false;


	void Update()
	{
		// Real time is used, so the click lock also ends while Time.timeScale is 0.
		if( Time.realtimeSinceStartup > clickableTimer + 0.3f )
		{
			clickable = true;
		}
	}
	public void SetMenuState(int state)
	{
		menuState = state;
	}
	public void ShowScreen(UiElement scr )
	{
		if(scr!=null)
		{
			// Stops earlier fades and any pending DisableDelay, which would otherwise switch the
			// screen off after it has been shown again.
			scr.StopAllCoroutines();
			
			scr.gameObject.SetActive(true);
			
			clickableTimer = Time.realtimeSinceStartup;
			clickable = false;
			scr.StartCoroutine( scr.CanvasGroupAlpha( 1, 0.25f ) );
			
			foreach (Transform t in scr.transform)
			{
				UiElement p = t.GetComponent<UiElement>();
				Button2D b = t.GetComponent<Button2D>();
				
				// Only direct children are visited, and a child with both components is treated as
				// a UiElement.
				if(p != null)
				{p.Show( );}
				
				else if(b != null)
				{b.Show( );}
			}
		}
	}
	
	public void HideScreen(UiElement scr )
	{
		if(scr!=null)
		{
			scr.StopAllCoroutines();
			
			scr.StartCoroutine( scr.CanvasGroupAlpha( 0, 0.25f ) );
			
			clickableTimer = Time.realtimeSinceStartup;
			clickable = false;
			
			foreach (Transform t in scr.transform)
			{
				UiElement p = t.GetComponent<UiElement>();
				Button2D b = t.GetComponent<Button2D>();
				
				if(p != null)
				{p.Hide( );}
				
				else if(b != null)
				{b.Hide( );}
			}
			// The screen is deactivated after 0.25 seconds, the same time as the fade-out.
			scr.StartCoroutine( scr.GetComponent<UiElement>().DisableDelay(0.25f) );
			
			menuState = 0;
		}
	}


	public bool IsClickable
	{
		get { return clickable; }
	}
	public void Quit()
	{
		Application.Quit();
	}

	public void MoreGame()
	{
		Sys.MoreGame();
	}

	public void RateGame()
	{
		Sys.RateGame();
	}
}
