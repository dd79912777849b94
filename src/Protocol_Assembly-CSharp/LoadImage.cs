using UnityEngine;

/// <summary>
/// A draw's banner, fetched from its address.
/// </summary>
public class LoadImage : DownloadSprite
{
	public void SetTexture(string url, Vector2 size, int id)
	{
		SetTexture(url, size);
	}
}
