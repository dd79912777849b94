using UnityEngine;

/// <summary>
/// The party strip that the setup states show under themselves.
/// </summary>
public class HeroUIStateTeam : HeroUIStateBase
{
	public static HeroUIStateTeam Instance;

	void Awake()
	{
		Instance = this;
	}
}
