using UnityEngine;

/// <summary>
/// The hero screen's herit state (HeroUIConst.StateType.kStateHerit): its panel, where hero cards are chosen as materials.
/// </summary>
public class HeroUIStateHerit : HeroUIStateBase
{
	public static HeroUIStateHerit Instance;

	public GameObject _ui;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	public void ClickCardHerit(HeroCard card)
	{
		card.SelectedCard();
	}
}
