using UnityEngine;

/// <summary>
/// The town scene's views: the town lobby's, and the hero screen's background.
/// </summary>
public class TownPositionInfo : MonoBehaviour
{
	public static TownPositionInfo Instance;

	public GameObject TownLobbyObj;
	public GameObject HeroBGObj;

	void Awake()
	{
		Instance = this;
	}

	public void ShowTownLobby()
	{
		HeroBGObj.SetActive(false);
		TownLobbyObj.SetActive(true);
	}

	public void ShowHeroBG()
	{
		TownLobbyObj.SetActive(false);
		HeroBGObj.SetActive(true);
	}
}
