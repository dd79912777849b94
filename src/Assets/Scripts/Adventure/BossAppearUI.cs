using UnityEngine;

/// <summary>
/// The boss's entrance in an adventure.
/// </summary>
public class BossAppearUI : MonoBehaviour
{
	public static BossAppearUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
