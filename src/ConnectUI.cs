using UnityEngine;

/// <summary>
/// The waiting UI, shown while the game waits on the network.
/// </summary>
public class ConnectUI : MonoBehaviour
{
	public static ConnectUI Instance;

	void Awake()
	{
		Instance = this;
		// Starts hidden; Show or ShowConnectUI(true) brings it up.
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

	public void ShowConnectUI(bool bShow)
	{
		gameObject.SetActive(bShow);
	}
}
