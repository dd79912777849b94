using UnityEngine;

/// <summary>
/// A state of the hero screen (team, adventure or PvP setup): shown and hidden by HeroUIManager.
/// </summary>
public class HeroUIStateBase : MonoBehaviour
{
	protected virtual void Start()
	{
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
