using UnityEngine;

/// <summary>
/// The tutorial's screen; the other screens look whether it is up.
/// </summary>
public class TutorialUI : MonoBehaviour
{
	public static TutorialUI Instance;

	void Awake()
	{
		Instance = this;
	}
}
