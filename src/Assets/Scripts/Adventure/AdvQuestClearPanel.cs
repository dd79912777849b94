using UnityEngine;

/// <summary>
/// The panel under the adventure's clear screen, also the sweep's result.
/// </summary>
public class AdvQuestClearPanel : MonoBehaviour
{
	public static AdvQuestClearPanel Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
