using UnityEngine;

/// <summary>
/// The bar at the top of the screens; its state says which screen is up.
/// </summary>
public class TopInfoUI : MonoBehaviour
{
	public static TopInfoUI Instance;

	public enum TopInfoUIState
	{
		kNone = 0,
		kEquipSellAllReady,
		kSpecialize,
	}

	public TopInfoUIState _state = TopInfoUIState.kNone;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
