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
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void BuyGem()
	{
		Show();
	}

	public void OnClickTopGoldButton()
	{
		Show();
	}

	public void OnClickTopJewelButton()
	{
		Show();
	}
}
