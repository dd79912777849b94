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

	/// <summary>
	/// Whether the activity screen was asked for by its button, so that the activities' answer opens it.
	/// </summary>
	public bool IsClickActivityButton;

	// The first top-up button; its sign says a reward waits.
	public GameObject _firstPayButton;
	public GameObject _firstPayNewSign;

	public void OnClickActivity()
	{
		IsClickActivityButton = true;
		ActivityInfo.Instance.Send_Activity_Info();
	}

	public void ShowFirstPayButton(bool isNew)
	{
		_firstPayButton.SetActive(true);
		_firstPayNewSign.SetActive(isNew);
	}

	public void HideFirstPayButton()
	{
		_firstPayButton.SetActive(false);
	}

	public void OnClickHeroManagement()
	{
		HeroUIManager.Instance.Show();
	}
}
