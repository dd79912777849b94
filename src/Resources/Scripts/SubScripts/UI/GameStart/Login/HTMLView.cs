/*
 * Clears the label, then fetches the page in a coroutine and puts the response text into it. A
 * null or empty url leaves the label blank, and a failed fetch logs the error and leaves it blank.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a page's text, fetched from its address.
/// </summary>
public class HTMLView : MonoBehaviour
{
	public static HTMLView Instance;

	public UILabel _label_Content;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void Setup(string url)
	{
		_label_Content.text = string.Empty;
		if (!string.IsNullOrEmpty(url))
		{
			StartCoroutine(LoadPage(url));
		}
	}

	IEnumerator LoadPage(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			NativeDebug.LogError(string.Format("page {0}: {1}", url, www.error));
			yield break;
		}
		_label_Content.text = www.text;
	}
}
