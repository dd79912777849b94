using UnityEngine;

/// <summary>
/// The town's objects, the invading boss among them, with its icon on the town's screen.
/// </summary>
public class TownObject : MonoBehaviour
{
	public static TownObject Instance;

	GameObject _invasionBossIcon;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		_invasionBossIcon = NGUITools.AddChild(UIManager.Instance._nguiLayerUIRoot.gameObject, LinkObjects.Instance.TownObjectIcon_InvasionBoss);
		_invasionBossIcon.GetComponent<InvasionBossTownIcon>().SetTownObject(gameObject);
	}

	// The icon goes with the town.
	void OnDestroy()
	{
		Destroy(_invasionBossIcon);
	}

	/// <summary>
	/// The player joined another boss: the bosses are asked for again.
	/// </summary>
	public void RefreshInvasionBoss()
	{
		TownInfo.Instance.Send_C2S_InvasionBossInfo(false);
	}
}
