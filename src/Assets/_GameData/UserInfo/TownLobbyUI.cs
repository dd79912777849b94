using UnityEngine;

public class TownLobbyUI : MonoBehaviour
{
	public static TownLobbyUI Instance;

	/// <summary>
	/// The hero inventory's size before the last change.
	/// </summary>
	public int invenCountBefore;

	void Awake()
	{
		Instance = this;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnClickHeroManagement()
	{
		HeroUIManager.Instance.Show();
	}
}
