using UnityEngine;

/// <summary>
/// The shard that an adventure dropped, over its clear screen.
/// </summary>
public class AdvShardPanelUI : MonoBehaviour
{
	public static AdvShardPanelUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
