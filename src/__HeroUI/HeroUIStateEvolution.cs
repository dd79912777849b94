using UnityEngine;

/// <summary>
/// The hero screen's evolution state (HeroUIConst.StateType.kStateEvolution): its panel, where hero cards are chosen as materials.
/// </summary>
public class HeroUIStateEvolution : HeroUIStateBase
{
	public static HeroUIStateEvolution Instance;

	public GameObject _ui;
	// The evolution material that the state shows (set on the screen); its sources are listed by UpStar_FromList.
	public int MaterialId;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	public void NewOnClickCard(HeroCard card)
	{
		card.SelectedCard();
	}
}
