using UnityEngine;

/// <summary>
/// The battle resources screen; hero cards tapped while it is up go to BattleResReady.
/// </summary>
public class BattleResourcesMannger : MonoBehaviour
{
	public static BattleResourcesMannger Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
