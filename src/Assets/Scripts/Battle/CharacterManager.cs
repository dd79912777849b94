using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every character in the battle, by side: in PvP each player's characters are a side of their own
/// (by pvp uid), elsewhere the enemies against the rest. A dead character leaves the list.
/// </summary>
public class CharacterManager : MonoBehaviour
{
	public static CharacterManager Instance;

	readonly List<Character> _characters = new List<Character>();

	void Awake()
	{
		Instance = this;
	}

	public void AddCharacter(Character character)
	{
		_characters.Add(character);
	}

	public void RemoveCharacter(Character character)
	{
		_characters.Remove(character);
	}

	static bool IsEnemy(Character a, Character b)
	{
		return a._pvpMode ? a._pvpUID != b._pvpUID : a._isEnemy != b._isEnemy;
	}

	/// <summary>The nearest living enemy of the character, or null.</summary>
	public Character GetNearestEnemy(Character character)
	{
		Character nearest = null;
		float nearestDistance = float.MaxValue;
		foreach (Character other in _characters)
		{
			if (other.IsDead || !IsEnemy(character, other))
				continue;
			float distance = Vector3.Distance(other.transform.localPosition, character.transform.localPosition);
			if (distance < nearestDistance)
			{
				nearest = other;
				nearestDistance = distance;
			}
		}
		return nearest;
	}

	/// <summary>The character that the player of this pvp uid plays, or null.</summary>
	public Character GetPvpCharacter(int pvpUID)
	{
		if (PlayerManager.Instance.GetPlayCharacter() != null && PlayerManager.Instance.GetPlayCharacter()._pvpUID == pvpUID)
			return PlayerManager.Instance.GetPlayCharacter();
		return _characters.Find(c => c._pvpMode && c._pvpUID == pvpUID && !c._isFriendHero);
	}

	public bool AllDeadCurrentStepMonster()
	{
		return !_characters.Exists(c => c._isMonster);
	}

	/// <summary>Every character stops where it is and waits.</summary>
	public void SetAllStop()
	{
		foreach (Character character in _characters)
		{
			character.MoveStop();
			character.ChangeState(CharacterStateType.eWait);
		}
	}
}
