using UnityEngine;

/// <summary>
/// The battle resources screen; hero cards tapped while it is up go to BattleResReady.
/// </summary>
public class BattleResourcesManager : MonoBehaviour
{
	public static BattleResourcesManager Instance;

	void Awake()
	{
		Instance = this;
		// Instance is set before the screen switches off, so it can be reached while hidden.
		gameObject.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
