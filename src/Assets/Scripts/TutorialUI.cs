using UnityEngine;

/// <summary>
/// The tutorial's screen; the other screens look whether it is up, and play its step for their screen.
/// </summary>
public class TutorialUI : MonoBehaviour
{
	/// <summary>The screens that a tutorial step starts on.</summary>
	public enum StartUIEnum
	{
		kStateInfo,
		kTopinfor,
	}

	public static TutorialUI Instance;

	void Awake()
	{
		Instance = this;
	}

	public bool IsTutorial()
	{
		return gameObject.activeSelf;
	}

	/// <summary>Shows the tutorial's step for that screen over target.</summary>
	public void Play(StartUIEnum startUI, GameObject target)
	{
		gameObject.SetActive(true);
	}
}
