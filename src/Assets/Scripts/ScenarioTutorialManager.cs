using UnityEngine;

/// <summary>
/// The scenario tutorial: whether it is playing (the tutorial's heroes have no placement data).
/// </summary>
public class ScenarioTutorialManager : MonoBehaviour
{
	public static ScenarioTutorialManager Instance;

	public bool _isScenarioTutorialPlay;

	void Awake()
	{
		Instance = this;
	}
}
