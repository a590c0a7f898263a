/*
 * Saves a PNG screenshot to the persistent data path when C is pressed. Presses are ignored while
 * a capture is running or within 0.2 seconds of the last accepted one. Update starts the capture
 * coroutine, which clears isCapturing when it finishes.
 */
using UnityEngine;
using System.Collections;

public class CapScreen : MonoBehaviour {

	bool isCapturing;

	[System.NonSerialized]
	public bool shouldFocus;
	[System.NonSerialized]
	public bool hudVisible = true;
	float lastPressTime;
	void Start () {
		isCapturing = false;
		lastPressTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.C)  && !isCapturing && (Time.realtimeSinceStartup - lastPressTime) > 0.2f)
		{
			lastPressTime = Time.realtimeSinceStartup;
			StartCoroutine(doCapture());
		}
		
	}
	
	
	IEnumerator doCapture()
	{
		
		isCapturing = true;
		// ReadPixels needs the fully rendered frame, which is only ready at end of frame.
		yield return new WaitForEndOfFrame();
		
		string picPath = Application.persistentDataPath;
		// Adding fractions of a second gives quick captures separate file names.
		picPath += "/screencapture_" + System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + ".png";
		
		Debug.Log("picPath:"+picPath);
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
		tex.Apply();
		byte[] imagebytes = tex.EncodeToPNG();
		tex.Compress(false);
		
		Debug.Log("imagebytes:"+imagebytes);
		// Any file with the same name is deleted before writing.
		if (System.IO.File.Exists(picPath))
		{
			System.IO.File.Delete(picPath);
		}
		System.IO.File.WriteAllBytes(picPath, imagebytes);
		
		Destroy(tex);
		isCapturing = false;
	}
}
