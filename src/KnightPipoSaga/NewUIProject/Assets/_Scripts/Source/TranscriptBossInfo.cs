using UnityEngine;

/// <summary>
/// The transcript boss raid that the player is in: whether its battle has started.
/// </summary>
public class TranscriptBossInfo : MonoBehaviour
{
	public static TranscriptBossInfo Instance;

	public bool IsStartBattle;

	void Awake()
	{
		Instance = this;
	}
}
