using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fighter in a battle: a hero, or a monster made from its MonsterTable row. Under its own control
/// (_bAuto) it takes the nearest enemy as its target, runs to it at its run speed, strikes it at its
/// attack rate with its base attack, and uses its skills as their cool-time allows; it dies at 0 HP and
/// leaves the fight. Animations are names and timers; nothing is drawn.
/// </summary>
public class Character : MonoBehaviour
{
    /// <summary>The divisor of the tables' per-ten-thousand rates.</summary>
    public const float kRateDivisor = 10000f;

    /// <summary>
    /// The prefix of the animation clip names (see AddAniClip).
    /// </summary>
    public string DataCode = string.Empty;

    public bool _isEnemy;
    public bool _isHero;
    public bool _isFriendHero;
    public bool _isMonster;
    public bool _pvpMode;
    public int _pvpUID;
    public bool _isAutoSkill;
    public bool _bAuto;
    public bool IsDead;

    public bool IsGuildQuestMode;
    public bool IsTranscriptBossMode;
    public bool IsTranscriptSummonHero;
    public int TranscriptBossSummonHeroID;
    public int TranscriptBossUserID;

    public int _attack;
    public int _defence;
    public int _hp;
    public int _maxHp;
    public float _runSpeed;
    public float _dashSpeed;
    public int _baseAttackRate;
    public float _dashDistance;
    public int _enchantRate;
    public float _sightDistance;
    public bool _moveActive;
    public int _randomDamageRate;
    public int _level;
    public int _enchant;
    public int _baseCriticalDamage;
    public int _baseCriticalRate;
    public int _hPRecover;
    public float _recoverTime;
    public float _radius;
    public float _fxScale;
    public string _damageSound;
    public int _attributeID;
    public AttributeTableData _attributeTableData;
    public int _attackGrade;
    public float _attackRange;

    public List<ItemInfo> _itemList = new List<ItemInfo>();
    public List<int> _itemEnchantList = new List<int>();
    public ItemTableData _setItem;
    public ItemInfo AttributeInfo;

    public List<SkillTableData> _skillProperty = new List<SkillTableData>();
    public List<SkillCoolTime> _skillCoolTime = new List<SkillCoolTime>();
    public SkillTableData[] _baseAttackSkillProproperty = new SkillTableData[2];
    public SkillTableData _accessorySkillProperty;
    public SkillCoolTime _accessorySkillCoolTime;

    public Character _target;
    public Character _realTarget;
    public CharacterState _currentState;
    public CharacterStateType _defaultStateType = CharacterStateType.eIdle;
    public float _agroStartTime;
    public List<BuffStructInHero> BuffListWithHero = new List<BuffStructInHero>();

    Vector3 _movePoint;
    bool _isMoving;
    /// <summary>
    /// MinValue lets the first strike go at once, whatever Time.time is.
    /// </summary>
    float _lastAttackTime = float.MinValue;
    /// <summary>
    /// Alternates 0, 1, 0, 1 over the two base attacks.
    /// </summary>
    int _baseAttackIndex;

    public virtual void Awake()
    {
        // Sets a state first, since Update does nothing while the state is null.
        ChangeState(_defaultStateType);
        CharacterManager.Instance.AddCharacter(this);
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // A dead character, or one without a state, does nothing, not even finish its move.
        if (IsDead || _currentState == null)
            return;

        // ChangeState makes every eSkill state a CharacterSkillState, so the cast holds. The skill
        // state ends when its animation ends.
        if (_currentState.StateType == CharacterStateType.eSkill && ((CharacterSkillState)_currentState).IsAniEnd)
            ChangeState(CharacterStateType.eIdle);

        // Fights on its own only after the battle starts and only in idle, move or attack, so a
        // playing skill is never cut short.
        if (_bAuto && PlayerManager.Instance._bBattleStart && (_currentState.StateType == CharacterStateType.eIdle ||
            _currentState.StateType == CharacterStateType.eMove || _currentState.StateType == CharacterStateType.eAttack))
        {
            AutoFight();
        }

        if (_isMoving && _moveActive)
        {
            Vector3 toPoint = _movePoint - transform.localPosition;
            // The last step lands exactly on the point instead of overshooting. For example, speed
            // 5 over 0.02 s moves 0.1 a frame.
            float step = GetRunSpeed() * Time.deltaTime;
            if (toPoint.magnitude <= step)
            {
                transform.localPosition = _movePoint;
                _isMoving = false;
            }
            else
            {
                transform.localPosition += toPoint.normalized * step;
            }
        }
    }

    public virtual void OnDestroy()
    {
        // Skips the removal when no CharacterManager is left.
        if (CharacterManager.Instance != null)
            CharacterManager.Instance.RemoveCharacter(this);
    }

    // The nearest enemy becomes the target; out of reach the character runs to it, in reach it strikes.
    void AutoFight()
    {
        // Picks a new target only when there is none or it died; the aggro time restarts then.
        if (_target == null || _target.IsDead)
        {
            _target = CharacterManager.Instance.GetNearestEnemy(this);
            _realTarget = _target;
            _agroStartTime = Time.realtimeSinceStartup;
        }

        if (_target == null)
        {
            MoveStop();
            ChangeState(CharacterStateType.eIdle);
            return;
        }

        if (!IsInReach(_target))
        {
            // Re-aimed every frame at the target's current place.
            MoveToPoint(_target.transform.localPosition);
            // Changed only when it differs, since ChangeState builds a new state object each call.
            if (_currentState.StateType != CharacterStateType.eMove)
                ChangeState(CharacterStateType.eMove);
        }
        else
        {
            MoveStop();
            BaseAttack();
        }
    }

    /// <summary>
    /// Strikes the target with the base attack, when it is in reach and the attack rate allows
    /// (BaseAttackRate is the time between strikes, in hundredths of a second); the two base attacks
    /// take turns.
    /// </summary>
    public void BaseAttack()
    {
        // _baseAttackRate 150 means 1.5 s between strikes.
        if (_target == null || _target.IsDead || !IsInReach(_target) || Time.time - _lastAttackTime < _baseAttackRate / 100f)
            return;

        _lastAttackTime = Time.time;
        ChangeState(CharacterStateType.eAttack);
        _target.Damage(this, _baseAttackSkillProproperty[_baseAttackIndex]);
        // Wraps over the array. A null entry strikes with the plain attack, since GetAttackPoint
        // accepts a null skill.
        _baseAttackIndex = (_baseAttackIndex + 1) % _baseAttackSkillProproperty.Length;
    }

    bool IsInReach(Character target)
    {
        // The target's radius widens the reach: range 2 against radius 0.5 reaches 2.5 units.
        return Vector3.Distance(target.transform.localPosition, transform.localPosition) <= _attackRange + target._radius;
    }

    /// <summary>
    /// Takes a hit: the attacker's attack point less this character's defence point, varied by the
    /// attacker's random damage rate, and multiplied by its critical damage when its critical rate
    /// comes up (the critical text shows over this character); at least 1. It is missed when this
    /// character's evasion rate comes up (no damage; the evasion text shows). At 0 HP the character dies
    /// and leaves the fight.
    /// </summary>
    public void Damage(Character attacker, SkillTableData skill)
    {
        if (IsDead)
            return;

        float evasionRate = GetItemOptionPoint(OptionTypeEnum.kEVASION_PLUS) + GetBuffOptionPoint(OptionTypeEnum.kEVASION_PLUS);
        // Rates are per ten thousand: evasion 1500 misses when the roll (0 to 9999) is below it,
        // 15% of hits.
        if (Random.Range(0, (int)kRateDivisor) < evasionRate)
        {
            ShowText(LinkObjects.Instance.EvasionText);
            return;
        }

        // Defence comes off before the spread, so the result can be negative; the floor of 1 comes
        // at the end.
        float damage = attacker.GetAttackPoint(skill) - GetDefencePoint();
        // Random.Range's int maximum is exclusive, hence the +1. Rate 500 gives a factor of 0.95
        // to 1.05, so attack 200 against defence 80 gives 120, up to 126.
        damage *= 1f + Random.Range(-attacker._randomDamageRate, attacker._randomDamageRate + 1) / kRateDivisor;

        float criticalRate = attacker._baseCriticalRate + attacker.GetItemOptionPoint(OptionTypeEnum.kCRITICAL_PLUS) + attacker.GetBuffOptionPoint(OptionTypeEnum.kCRITICAL_PLUS);
        if (Random.Range(0, (int)kRateDivisor) < criticalRate)
        {
            float criticalDamage = attacker._baseCriticalDamage + attacker.GetItemOptionPoint(OptionTypeEnum.kCRITICAL_DAMAGE_PLUS) + attacker.GetBuffOptionPoint(OptionTypeEnum.kCRITICAL_DAMAGE_PLUS);
            // This is the whole factor: 15000 makes the hit 1.5 times, and below 10000 it weakens
            // the hit.
            damage *= criticalDamage / kRateDivisor;
            ShowText(BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kPvpTeam ? LinkObjects.Instance.CriticalTextPvpTeam : LinkObjects.Instance.CriticalText);
        }

        // Only a landed hit sets a target; an evaded one returns earlier.
        if (_target == null)
        {
            _target = attacker;
            _realTarget = attacker;
        }

        // Truncated to int, at least 1 per landed hit, and HP never drops below 0. For example,
        // 123.6 takes 123.
        _hp = Mathf.Max(0, _hp - Mathf.Max(1, (int)damage));
        if (_hp == 0)
        {
            IsDead = true;
            MoveStop();
            ChangeState(CharacterStateType.eDead);
            // Leaves the manager's list at death, not only when destroyed.
            CharacterManager.Instance.RemoveCharacter(this);
        }
    }

    // The text (critical, evasion) over the character for a moment.
    void ShowText(GameObject textPrefab)
    {
        // The text is parented to this character and destroyed after one second.
        Destroy(NGUITools.AddChild(gameObject, textPrefab), 1f);
    }

    public virtual float GetAttackPoint(SkillTableData skill)
    {
        float plus = GetItemOptionPoint(OptionTypeEnum.kATTACK_PLUS) + GetBuffOptionPoint(OptionTypeEnum.kATTACK_PLUS);
        float rate = GetItemOptionPoint(OptionTypeEnum.kATTACK_RATE) + GetBuffOptionPoint(OptionTypeEnum.kATTACK_RATE);

        if (skill != null)
        {
            plus += skill.GetOptionPointWithType(OptionTypeEnum.kATTACK_PLUS);
            rate += skill.GetOptionPointWithType(OptionTypeEnum.kATTACK_RATE);
        }

        // The rate applies to the base attack, then the flat plus is added: 200 with rate 1000 and
        // plus 30 gives 200 * 1.1 + 30 = 250.
        return _attack * (1f + rate / kRateDivisor) + plus;
    }

    public virtual float GetDefencePoint()
    {
        float plus = GetItemOptionPoint(OptionTypeEnum.kDEFENCE_PLUS) + GetBuffOptionPoint(OptionTypeEnum.kDEFENCE_PLUS);
        float rate = GetItemOptionPoint(OptionTypeEnum.kDEFENCE_RATE) + GetBuffOptionPoint(OptionTypeEnum.kDEFENCE_RATE);

        // Same form as attack: 100 with rate 2000 and plus 10 gives 130.
        return _defence * (1f + rate / kRateDivisor) + plus;
    }

    public virtual void UpdateMaxHp()
    {
    }

    /// <summary>The points of this option that the character's buffs give.</summary>
    public float GetBuffOptionPoint(OptionTypeEnum optionType)
    {
        float point = 0;
        foreach (BuffStructInHero buff in BuffListWithHero)
            point += buff._skill.GetOptionPointWithType(optionType);
        return point;
    }

    /// <summary>The points of this option that the items the character carries give.</summary>
    public float GetItemOptionPoint(OptionTypeEnum optionType)
    {
        float point = 0;
        foreach (ItemInfo item in _itemList)
        {
            // OptionPoint[i] goes with OptionType[i], and one item may add to the same option more
            // than once.
            for (int i = 0; i < item.tableData.OptionType.Length; i++)
            {
                if (item.tableData.OptionType[i] == optionType)
                    point += item.tableData.OptionPoint[i];
            }
        }
        return point;
    }

    /// <summary>Whether the character is in the fight: alive, and shown.</summary>
    public bool IsActive()
    {
        return !IsDead && gameObject.activeSelf;
    }

    public float GetHpRatio()
    {
        // Gives 0 when max HP is 0, rather than dividing by zero.
        return _maxHp > 0 ? (float)_hp / _maxHp : 0f;
    }

    float GetRunSpeed()
    {
        float rate = GetItemOptionPoint(OptionTypeEnum.kRUN_SPEED_RATE) + GetBuffOptionPoint(OptionTypeEnum.kRUN_SPEED_RATE);
        // Run speed 4 with rate 2500 gives 5.
        return _runSpeed * (1f + rate / kRateDivisor);
    }

    /// <summary>Adds the character's animation of this name: "attack1" is the clip DataCode_attack1.</summary>
    public void AddAniClip(string aniName)
    {
        // The clip is registered under the same full name it is loaded by.
        string clipName = DataCode + "_" + aniName;
        animation.AddClip(ResourceManager.Instance.RetrieveObject<AnimationClip>(clipName), clipName);
    }

    public void ChangeState(CharacterStateType stateType)
    {
        // Every call makes a fresh state, even for the same type, so a skill state starts over.
        if (stateType == CharacterStateType.eSkill)
            _currentState = new CharacterSkillState(this);
        else
            _currentState = new CharacterState(stateType);
    }

    /// <summary>
    /// The skill takes effect now: a healing skill heals the character, a buff is on it until the skill
    /// can be used again, any other hits the target.
    /// </summary>
    public void UseSkillWithoutAnimation(SkillTableData skill)
    {
        if (skill.SkillType == SkillType.kHeal || skill.SkillType == SkillType.kLowHPRecoverHp)
        {
            // Heals by the attack point including the skill's options, capped at max HP.
            _hp = Mathf.Min(_maxHp, _hp + (int)GetAttackPoint(skill));
        }
        else if (skill.SkillType == SkillType.kBuff)
        {
            Buff buff = gameObject.AddComponent<Buff>();
            buff.SetBuff(this, skill);
            // CoolTime is in hundredths of a second: 500 keeps the buff for 5 s.
            Destroy(buff, skill.CoolTime / 100f);
        }
        else if (_target != null)
        {
            // Without a target, the skill does nothing.
            _target.Damage(this, skill);
        }
    }

    public void UseAccessorySkill()
    {
        // Nothing happens without an accessory skill, or while its cool-time runs.
        if (_accessorySkillProperty == null || !_accessorySkillCoolTime.IsCoolTimeEnd)
            return;

        // The cool-time restarts before the effect is applied.
        _accessorySkillCoolTime.ResetCoolTime();
        UseSkillWithoutAnimation(_accessorySkillProperty);
    }

    /// <summary>Whether the skill of this index has waited out its cool-time.</summary>
    public bool IsEnabledUseSkill(int skillIndex)
    {
        // An index past the cool-time list counts as not ready.
        return !IsDead && skillIndex < _skillCoolTime.Count && _skillCoolTime[skillIndex].IsCoolTimeEnd;
    }

    /// <summary>Runs to the point.</summary>
    public void MoveSet(Vector3 point)
    {
        MoveToPoint(point);
        ChangeState(CharacterStateType.eMove);
    }

    public void MoveToPoint(Vector3 point)
    {
        _movePoint = point;
        _isMoving = true;
    }

    public void MoveStop()
    {
        _isMoving = false;
    }

    /// <summary>The bone that hits aim at, if the model has one.</summary>
    public GameObject GetHitBone()
    {
        // Without a '/', Find looks only at direct children with this exact name; otherwise the
        // result is null.
        Transform bone = transform.Find("Bip01 Spine");
        return bone != null ? bone.gameObject : null;
    }
}
