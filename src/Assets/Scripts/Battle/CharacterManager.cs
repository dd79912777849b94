using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every character in the battle, by side: in PvP each player's characters are a side of their own
/// (by pvp uid), elsewhere the enemies against the rest. A dead character leaves the list.
/// </summary>
public class CharacterManager : MonoBehaviour
{
	public static CharacterManager Instance;

	// The monster tables give a monster its HP and attack; it strikes from this far, this often
	// (hundredths of a second), runs this fast and is this wide.
	const float kMonsterAttackRange = 2f;
	const int kMonsterAttackRate = 100;
	const float kMonsterRunSpeed = 3f;
	const float kMonsterRadius = 0.5f;

	readonly List<Character> _characters = new List<Character>();
	// Each character's state before SetAllCharacterState.
	readonly Dictionary<Character, CharacterStateType> _prevStates = new Dictionary<Character, CharacterStateType>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>A monster of its table's row, placed so, fighting the party on its own.</summary>
	public Character CreateMonster(MonsterTableData data, Vector3 position, Quaternion rotation, Vector3 scale)
	{
		GameObject go = new GameObject(data.DataCode);
		go.transform.localPosition = position;
		go.transform.localRotation = rotation;
		go.transform.localScale = scale;
		go.AddComponent<Animation>();

		Character monster = go.AddComponent<Character>();
		monster.DataCode = data.DataCode;
		monster._isMonster = true;
		monster._isEnemy = true;
		monster._bAuto = true;
		monster._moveActive = true;
		monster._maxHp = data.HP;
		monster._hp = data.HP;
		monster._attack = data.Attack;
		monster._attackRange = kMonsterAttackRange;
		monster._baseAttackRate = kMonsterAttackRate;
		monster._runSpeed = kMonsterRunSpeed;
		monster._radius = kMonsterRadius;
		return monster;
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

	/// <summary>Every character takes the state (a pause: eWait), keeping the one it had.</summary>
	public void SetAllCharacterState(CharacterStateType stateType)
	{
		_prevStates.Clear();
		foreach (Character character in _characters)
		{
			_prevStates[character] = character._currentState.StateType;
			character.MoveStop();
			character.ChangeState(stateType);
		}
	}

	/// <summary>Every character takes back the state it had before SetAllCharacterState.</summary>
	public void SetAllCharacterPrevState()
	{
		foreach (KeyValuePair<Character, CharacterStateType> prev in _prevStates)
		{
			if (prev.Key != null && !prev.Key.IsDead)
				prev.Key.ChangeState(prev.Value);
		}
		_prevStates.Clear();
	}

	/// <summary>The characters still waiting are free to fight again.</summary>
	public void SetAllCharacterWaitFree()
	{
		foreach (Character character in _characters)
		{
			if (character._currentState.StateType == CharacterStateType.eWait)
				character.ChangeState(CharacterStateType.eIdle);
		}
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
