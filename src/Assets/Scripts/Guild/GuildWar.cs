using UnityEngine;

/// <summary>
/// The guild war's challenge screen.
/// </summary>
public class GuildWar : MonoBehaviour
{
	public static GuildWar Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
