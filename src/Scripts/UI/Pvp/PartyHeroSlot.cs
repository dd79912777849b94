using UnityEngine;

/// <summary>
/// A hero of the party on a battle HUD: the played one full size, the others smaller; covered while the hero cannot be changed to.
/// </summary>
public class PartyHeroSlot : MonoBehaviour
{
	/// <summary>
	/// The slots of the other heroes are drawn at 80% size.
	/// </summary>
	const float kDownScale = 0.8f;

	public GameObject _effect;
	public UISprite _coolTime;
	public UISprite _heroIcon;

	/// <summary>Shows the hero of the party's place heroIdx.</summary>
	public void SetHero(HeroCharacter hero, int heroIdx)
	{
		_heroIcon.spriteName = hero.Data.IconID;
	}

	public void HideEffect()
	{
		_effect.SetActive(false);
	}

	/// <summary>The played hero's slot: full size.</summary>
	public void ScaleUp()
	{
		// Full size is scale 1, the same as ScaleNormal.
		ScaleNormal();
	}

	public void ScaleNormal()
	{
		transform.localScale = Vector3.one;
	}

	public void ScaleDown()
	{
		transform.localScale = Vector3.one * kDownScale;
	}

	public bool IsWaitCoolTime()
	{
		// The slot counts as waiting while any cooldown fill is left; a fill of 0 means the hero
		// can be changed to.
		return _coolTime.fillAmount > 0f;
	}
}
