using UnityEngine;

/// <summary>
/// The shop screen.
/// </summary>
public class ShopUI : MonoBehaviour
{
	public static ShopUI Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
