using UnityEngine;

/// <summary>
/// The scenario tutorial that leads a new player through the first battles, kept from scene to scene.
/// </summary>
public class ScenarioTutorialManager : MonoBehaviour
{
	public static ScenarioTutorialManager Instance;

	public bool _isScenarioTutorialPlay;

	void Awake()
	{
		Instance = this;
		// Survives scene loads, so the flag outlives the battle scenes.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The tutorial begins; its battles load through LoadingUI (kTutorialTownBattle, kTutorialQuestBattle).
	/// </summary>
	public void PlayStart()
	{
		// Nothing in this class sets it back to false.
		_isScenarioTutorialPlay = true;
	}

	// The tutorial's battles: their scene is up.
	public void OnLoadSceneTownBattle()
	{
		TownBattleManager.Instance.TownBattleSceneLoadComplete();
	}

	public void OnLoadSceneQuestBattle()
	{
		QuestManager.Instance.LoadQuestData();
	}
}
