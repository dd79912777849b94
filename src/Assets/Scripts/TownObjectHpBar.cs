using UnityEngine;

/// <summary>
/// The HP bar of the town object that a battle fights over, shown on the battle HUD.
/// </summary>
public class TownObjectHpBar : MonoBehaviour
{
	public UISlider _hpSlider;

	Character _character;

	public void SetCharacter(Character character)
	{
		_character = character;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		if (_character != null)
			_hpSlider.value = _character.GetHpRatio();
	}
}
