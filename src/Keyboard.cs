/*
 * Drives an on-screen keyboard whose key presses append to or trim a shared static string and
 * mirror it into inputField. Shift toggles the case of every key label. Show and Hide slide the
 * panel vertically over a quarter second while a blocker object is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Keyboard : MonoBehaviour 
{
	public Transform keyboard;
	public InputField inputField;
	public bool isShiftPressed;
	public bool isVisible;
	public RectTransform labelRT;
	public GameObject blocker;
	
	/// <summary>
	/// Static, so every Keyboard instance edits the same text.
	/// </summary>
	[System.NonSerialized]
	public static string keyboardString = string.Empty;
	
	bool shiftFlag;
	
	public void Backspace( )
	{
		// Relabels keys only when the shift state has changed since the last relabel. It does the
		// same walk as UpdateButtonSymbols without tinting the shift picture.
		if (isShiftPressed != shiftFlag)
		{
			shiftFlag = isShiftPressed;
			foreach (Transform item1 in keyboard)
			{
				foreach (Transform item2 in item1)
				{
					if (item2.name.Equals("Text"))
					{
						Text textComponent = item2.GetComponent<Text>();
						string tempString = textComponent.text.ToLower();
						
						if (isShiftPressed)
							tempString = tempString.ToUpper();
						
						textComponent.text = tempString;
					}
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// state is a by-value copy that never changes, so this repeats until stopped. After 0.5
	/// seconds it deletes one character every 0.06 seconds, until BackspacePressUI(false) calls
	/// StopAllCoroutines.
	/// </summary>
	public IEnumerator BackspacePress(bool state)
	{
		float timer = Time.time + 0.5f;
		while(state)
		{
			if(Time.time > timer)
			{
				PrintSymbol("backspace");
				timer = Time.time + 0.06f;
			}
			yield return null;
		}
	}
	
	public void BackspacePressUI( bool state )
	{
		if( state == false )
		{
			BrGlobals.menu.keyboard.StopAllCoroutines();
		}
		else
		{
			// The first deletion happens at once on press; the coroutine only adds hold-to-repeat.
			PrintSymbol("backspace");
			BrGlobals.menu.keyboard.StartCoroutine( BackspacePress(state) );
		}
	}
	
	
	
	public void CharColorNormal( Text txt )
	{
		txt.color = new Color32(128, 128, 128, 255);
	}
	public void CharColorPressed( Text txt )
	{
		txt.color = new Color32(45, 45, 45, 255);
	}
	
	
	public static string GetString(string str)
	{
		keyboardString = str;
		
		return keyboardString;
	}
	public void Hide()
	{
		StartCoroutine(HideYield());
	}
	public IEnumerator HideYield()
	{
		isVisible = false;
		bool stop = false;
		float timer = Time.realtimeSinceStartup;
		
		blocker.SetActive(true);

		RectTransform keybRT = GetComponent<RectTransform>();
		float halfHeight = keybRT.rect.height/2;
		while(stop == false)
		{
			// Multiplying by 4 makes the slide last 0.25 seconds, and Lerp clamps perc above 1.
			// For example, a height of 400 gives a halfHeight of 200, and at 0.125 seconds the
			// panel sits at y 0.
			float perc = (Time.realtimeSinceStartup - timer)*4;			
			Vector2 pos = keybRT.anchoredPosition;
			pos.y = Mathf.Lerp(+halfHeight, -halfHeight, perc);
			keybRT.anchoredPosition = pos;
			
			if(perc >= 1)
				stop = true;
			yield return null;
		}
		Vector2 endPos = keybRT.anchoredPosition;
		endPos.y = -halfHeight;
		keybRT.anchoredPosition = endPos;
		
		gameObject.SetActive(false);
	}
	
	
	public void ImageColorNormal( Image txt )
	{
		txt.color = new Color32(128, 128, 128, 255);
	}
	public void ImageColorPressed( Image txt )
	{
		txt.color = new Color32(45, 45, 45, 255);
	}
	public void Main()
	{		
		
	}
	
	public void PrintSymbol(string s) 
	{
		// The case follows shift, and the backspace test lowercases again so it matches in either
		// state.
		s = s.ToLower();
		
		if (isShiftPressed)
			s = s.ToUpper();
		
		if (s.ToLower().Equals("backspace"))
		{
			if (keyboardString.Length > 0)
				keyboardString = keyboardString.Substring(0, keyboardString.Length - 1);
		}
		else
		{
			keyboardString += s;
		}
		
		// The cap applies after the edit, so a 16th character is cut off and the text never
		// exceeds 15.
		if( keyboardString.Length > 15 )
			keyboardString = keyboardString.Substring(0,15);

		inputField.text = keyboardString;
		
	}
	public void SetKeybordString(Text txt)
	{
		keyboardString = txt.text;
	}
	public void ShiftPress()
	{
        isShiftPressed = !isShiftPressed;
		UpdateButtonSymbols();
	}
	public void Show()
	{
		gameObject.SetActive(true);
		StartCoroutine(ShowYield());
	}
	
	public IEnumerator ShowYield()
	{
		bool stop = false;
		float timer = Time.realtimeSinceStartup;
		
		gameObject.SetActive(true);
		blocker.SetActive(true);
		
		RectTransform keybRT = GetComponent<RectTransform>();
		float halfHeight = keybRT.rect.height/2;
		while(stop == false)
		{
			float perc = (Time.realtimeSinceStartup - timer)*4;			
			Vector2 pos = keybRT.anchoredPosition;
			pos.y = Mathf.Lerp(-halfHeight, +halfHeight, perc);
			keybRT.anchoredPosition = pos;
			
			if(perc >= 1)
				stop = true;

			yield return null;
		}
		Vector2 endPos = keybRT.anchoredPosition;
		endPos.y = halfHeight;
		keybRT.anchoredPosition = endPos;
		
		// The blocker is released and isVisible set only after the slide ends.
		blocker.SetActive(false);
		isVisible = true;
	}
	public void Start()
	{
		// Starting unequal to a false isShiftPressed forces the first UpdateButtonSymbols to
		// relabel every key in lower case.
		shiftFlag = true;
		
		UpdateButtonSymbols();
	}
	
	public void Update()
	{
	}
	
	public void UpdateButtonSymbols()
	{
		if (isShiftPressed != shiftFlag)
		{
			shiftFlag = isShiftPressed;
			foreach (Transform item1 in keyboard.transform)
			{
				foreach (Transform item2 in item1)
				{
					if (item2.name.Equals("Text"))
					{
						string tempString = item2.GetComponent<Text>().text.ToLower();

						if (isShiftPressed)
							tempString = item2.GetComponent<Text>().text.ToUpper();

						item2.GetComponent<Text>().text = tempString;
					}
					// On the key named shift, in any case, the Picture child is tinted dark while
					// shift is on and grey while it is off.
					if (item1.name.ToLower().Equals("shift") && item2.name.Equals("Picture"))
					{
						Color32 colorVal = new Color32 (128, 128, 128, 255);
						
						if (isShiftPressed)
							colorVal = new Color32 (45, 45, 45, 255);
						
						
						item2.GetComponent<Image>().color = colorVal;
						
					}
				}
			}
		}
	}
	
}
