using UnityEngine;

/// <summary>
/// An enemy hero on the arena HUD: its awaken level and the HP it has left.
/// </summary>
public class PvpArenaBattleSlotUI : MonoBehaviour
{
	public UILabel _nickName;
	public UILabel _hp;
	public UILabel _awakeLevel;

	public bool IsShow
	{
		get { return gameObject.activeSelf; }
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>Shows the hero of the player userUID (nickName) with the HP it has.</summary>
	public void SetSlot(HeroCharacter hero, int userUID, string nickName)
	{
		_nickName.text = nickName;
		SetDamage(hero._hp);
	}

	public void SetAwakeLevel(int level)
	{
		_awakeLevel.text = level.ToString();
		_awakeLevel.gameObject.SetActive(level > 0);
	}

	/// <summary>Shows hp, the HP the hero has left.</summary>
	public void SetDamage(float hp)
	{
		_hp.text = ((int)hp).ToString();
	}
}
