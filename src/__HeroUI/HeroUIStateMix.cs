using UnityEngine;

/// <summary>
/// The hero screen's mix state (HeroUIConst.StateType.kStateMix).
/// </summary>
public class HeroUIStateMix : HeroUIStateBase
{
	public static HeroUIStateMix Instance;

	void Awake()
	{
		Instance = this;
		Hide();
	}
}
