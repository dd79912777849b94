using UnityEngine;

/// <summary>
/// The box that asks whether to leave the game.
/// </summary>
public class ExitMessageBoxUI : MonoBehaviour
{
	public static ExitMessageBoxUI Instance;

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
