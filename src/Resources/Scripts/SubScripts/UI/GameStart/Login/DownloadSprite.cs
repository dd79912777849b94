/*
 * Starts a coroutine that fetches url and, on success, stores the raw response in _bytes; on error
 * it logs and leaves _bytes as it was.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A picture fetched from its address.
/// </summary>
public class DownloadSprite : MonoBehaviour
{
	public byte[] _bytes;

	public void SetTexture(string url, Vector2 size)
	{
		StartCoroutine(Download(url));
	}

	IEnumerator Download(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			NativeDebug.LogError(string.Format("picture {0}: {1}", url, www.error));
			yield break;
		}
		_bytes = www.bytes;
	}
}
