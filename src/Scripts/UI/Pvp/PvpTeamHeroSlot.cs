using UnityEngine;

/// <summary>
/// A hero's slot in the team battle: its button (named for the player's or the enemy's team) and its HP.
/// </summary>
public class PvpTeamHeroSlot : MonoBehaviour
{
	public UIButton _heroSlotButton;
	public UISlider _hpSlider;
}
