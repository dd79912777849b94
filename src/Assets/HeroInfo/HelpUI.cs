using UnityEngine;

/// <summary>
/// The help screen: the hero info leaves the back key to it while it is up.
/// </summary>
public class HelpUI : MonoBehaviour
{
	public static HelpUI Instance;

	void Awake()
	{
		Instance = this;
	}
}
