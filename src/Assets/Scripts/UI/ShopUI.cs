using UnityEngine;

/// <summary>
/// The shop screen.
/// </summary>
public class ShopUI : MonoBehaviour
{
	public static ShopUI Instance;

	public UIDraggableCamera _draggableCamera;
	// The gem page's products, one a row of the store table.
	public GameObject[] _jewelButtons;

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

	// A gem product: paid through the platform's billing; the server adds the gems once the payment is delivered.
	public void OnClickBuyJewel(GameObject button)
	{
		StoreTableData product = Table<StoreTableData>.DataList[System.Array.IndexOf(_jewelButtons, button)];
		PlatformContext.Instance.BuyProduct(product.name, product.ID.ToString(), product.Price, product.name, ClientSocket.Instance._loginResult.userID);
	}
}
