using UnityEngine;

/// <summary>
/// A skill button of a battle HUD, covered while its skill cools down.
/// </summary>
public class SkillButton : MonoBehaviour
{
	public UISprite _coolTime;

	/// <summary>Clears the cool-down cover: the skill can be used.</summary>
	public void ResetCoolTime()
	{
		_coolTime.fillAmount = 0f;
	}
}
