/*
 * On Start, sets the attached Text to the localized string for locID. The first instance to start
 * also fills the shared static status messages.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Lang : MonoBehaviour
{
	public string locID;
	public static string strLoading;
	[NonSerialized]public static string strConnectionFiled = null;
	public static string strUploadComplete;
	public static string strUploadFiled;
	public static string strUploading;

	public void Start()
	{
		var text = GTXTStorageLoc.Instance.Get(this.locID);
		GetComponent<Text>().text = text;
		// strLoading stays null until the first Start, so only that call loads the shared strings
		// and later instances reuse them.
		if (Lang.strLoading == null)
		{
			Lang.strLoading = GTXTStorageLoc.Instance.Get("loading");
			Lang.strConnectionFiled = GTXTStorageLoc.Instance.Get("con_failed");
			Lang.strUploading = GTXTStorageLoc.Instance.Get("upl_ing");
			Lang.strUploadFiled = GTXTStorageLoc.Instance.Get("upl_fail");
			Lang.strUploadComplete = GTXTStorageLoc.Instance.Get("upl_comp");
		}
	}
}
