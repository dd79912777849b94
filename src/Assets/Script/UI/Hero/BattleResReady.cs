using UnityEngine;

/// <summary>
/// The heroes readied for the battle resources: a tapped card is chosen.
/// </summary>
public class BattleResReady : MonoBehaviour
{
	public static BattleResReady Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ClickCardRes(HeroCard card)
	{
		card.SelectedCard();
	}
}
