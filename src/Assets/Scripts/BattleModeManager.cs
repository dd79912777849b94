using UnityEngine;

/// <summary>
/// The manager of a battle mode that pays gold (adventure, challenge, trial): the gold the battle has
/// paid, raised by the money rate of the items the heroes carry, and their experience rate.
/// </summary>
public class BattleModeManager : MonoBehaviour
{
	public int _gold;
	float _goldRate;
	float _expRate;

	public void SetGoldRate(float goldRate)
	{
		_goldRate = goldRate;
	}

	public void SetExpRate(float expRate)
	{
		_expRate = expRate;
	}

	public void GetGold(int gold)
	{
		_gold += (int)(gold * (1f + _goldRate));
	}
}
