using UnityEngine;

/// <summary>
/// The box of hero cards (HeroUIShare) that the team and growth states share.
/// </summary>
public class HeroUIShareList : MonoBehaviour
{
	public static HeroUIShareList Instance;

	void Awake()
	{
		Instance = this;
	}
}
