using UnityEngine;

/// <summary>
/// The world and invasion boss battles.
/// </summary>
public class WorldBossBattleManager : MonoBehaviour
{
	public const string kWorldBossScene = "WorldBoss";

	public static WorldBossBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The server let the player fight the invasion boss: the boss battle's scene is asked for.
	/// </summary>
	public void StartInvasionBossAdventure()
	{
		Application.LoadLevel(kWorldBossScene);
	}
}
