/*
 * Builds a player-side hero from table data and saved hero info, computes its combat stats, and
 * runs its automatic skill use, joystick movement and network skill messages during battle. A
 * SetHeroData overload copies the base stats and resolves the attribute, the equipment and, in the
 * HeroInfo overload, the battle potions. It then sets the attack animation speeds, calls
 * UpdateMaxHp, installs skills through SetSkill, preloads effects and sounds, and detects an
 * equipment set with SetSetItem, in that order. Each Update runs SkillAI, which tries the loaded
 * skills in order and lets UseAutoSkill test each trigger rule until one fires through
 * HeroAutoSkillUse. Attack, defence and max HP are recomputed on demand from the status
 * HeroUIDataManager reports plus buff options, with every rate scaled by kRateDivisor.
 */
using System;
using System.Collections.Generic;
using SimpleDebug;
using UnityEngine;
using System.Collections;

public class HeroCharacter : Character {
    public const int				kHeroMaxLevel = 30;

    private const int 				c_MostBuffCount = 9;
    private HeroTableData 			_data = null;
    /// <summary>
    /// Table ID of the loaded hero. It stays -1 until a setup call receives non-null data, and it
    /// appears in error log messages.
    /// </summary>
    private int 					_heroTableID = -1;

    public HeroInfo 				_heroInfo 		= null;

    /// <summary>
    /// Maps each base skill ID to its grade. SetSkill fills it from the table with grade 1 for
    /// every listed skill when it is still null, and GetSkillGrade reads 0 for absent IDs.
    /// </summary>
    public Dictionary<int, int> 	_skill_list 	= null;
    /// <summary>
    /// First-use counter for each loaded skill, indexed by the skill's position in _skillProperty
    /// and seeded from BeginSkillNo. SkillAI only considers a skill whose entry is positive or -1.
    /// With four slots, SetSkill can register at most four skills.
    /// </summary>
    private int[] 					_skillUseCount 	= new int[4];

    /// <summary>
    /// Copies of the level and experience taken from the hero info when the HeroInfo or wipe-out
    /// setup runs.
    /// </summary>
    public SecureInt 				_saveLevel 		= new SecureInt();
    public SecureInt 				_saveExp 		= new SecureInt();
    public SecureFloat 				_lastHPRecoverTime;

    private bool _bJoyStickControl = true;

    /// <summary>
    /// Holds indices into _skillProperty; the heal helpers below search and prune it by the type of
    /// the referenced skill.
    /// </summary>
    private List<int> 				_useActiveSkill = new List<int>();

    public int 			attackPoint 			= 0;
    public int 			defencePoint 			= 0;
    public int 			hpPoint 				= 0;

    public int 			mineIndex 				= 0;
    public int 			mineEnterHp 			= 0;

    public int 			PvpArenaUID 			= -1;

    public int 			GuildAttackLevel 		= 0;
    public int 			GuildDefenceLevel 		= 0;
    public int 			GuildHpLevel 			= 0;

    public int 			FetterAtkRate 			= 0;
    public int 			FetterDefRate 			= 0;
    public int 			FetterHpRate 			= 0;

    public HeroTableData Data {
        get {
            return _data;
        }
    }

    public bool BJoyStickControl {
        get {
            return _bJoyStickControl;
        }
        set {
            _bJoyStickControl = value;
        }
    }

    /// <summary>
    /// Three empty slots by default. The HeroInfo overload replaces it with the info's array, and
    /// the ItemInfo overload replaces it with its argument, which defaults to null.
    /// </summary>
    public SpecializationTableData[] 	SpecializeData 	= new SpecializationTableData[3];

    public override void Awake() {
        base.Awake();
    }

    // Use this for initialization
    public override void Start() {
        base.Start();

        // A fresh buff list is created on every Start.
        BuffListWithHero = new List<BuffStructInHero>();
    }

    /// <summary>
    /// Result = base attack × (1 + total rate / kRateDivisor) + flat points. Rates and flat points
    /// add up from the skill (if given) and from active buffs. kHP_RATE_ATK adds more rate the
    /// lower the HP: at 25% HP, three quarters of it counts. Example: base 1000, a total rate equal
    /// to kRateDivisor and 50 flat points give 1000 × 2 + 50 = 2050. Returns 0 when
    /// HeroUIDataManager reports no status for this hero.
    /// </summary>
    public override float GetAttackPoint(SkillTableData skill) {
        float resultAtk = 0;
        HeroUIConst.HeroStatus atkStatus = HeroUIDataManager.Instance.HeroStatus(this);

        if (atkStatus == null) {
            return resultAtk;
        }

        float baseAtk = atkStatus.attack;
        float adAtkPoint = 0;
        float adAtkRate = 0;

        if (skill != null) {
            adAtkPoint = skill.GetOptionPointWithType(OptionTypeEnum.kATTACK_PLUS);
            adAtkRate = skill.GetOptionPointWithType(OptionTypeEnum.kATTACK_RATE);
        }

        adAtkPoint += GetBuffOptionPoint(OptionTypeEnum.kATTACK_PLUS);

        adAtkRate += GetBuffOptionPoint(OptionTypeEnum.kATTACK_RATE);

        float hpRateAtk = GetBuffOptionPoint(OptionTypeEnum.kHP_RATE_ATK);
        adAtkRate += (hpRateAtk * (1.0f - GetHpRatio()));

        resultAtk = baseAtk * (1.0f + adAtkRate / kRateDivisor) + adAtkPoint;

        return resultAtk;
    }

    /// <summary>
    /// Same shape as GetAttackPoint but uses buffs only: defence × (1 + rate / kRateDivisor) + flat
    /// points. kHP_RATE_DEFENCE is scaled by the missing HP fraction, so at full HP it adds
    /// nothing.
    /// </summary>
    public override float GetDefencePoint() {

        float adDefencePoint = GetBuffOptionPoint(OptionTypeEnum.kDEFENCE_PLUS);
        float adDefenceRate = GetBuffOptionPoint(OptionTypeEnum.kDEFENCE_RATE);
        float hpRateDefence = GetBuffOptionPoint(OptionTypeEnum.kHP_RATE_DEFENCE);

        adDefenceRate += ((1.0f - GetHpRatio()) * hpRateDefence);

		HeroUIConst.HeroStatus def = HeroUIDataManager.Instance.HeroStatus(this);

        float resultDef = def.defense * (1.0f + adDefenceRate / kRateDivisor) + adDefencePoint;

        return resultDef;
    }

    /// <summary>
    /// Recomputes _maxHp from the reported status HP: first a mode rate, then the kMAX_HP_RATE
    /// buff, then the kMAX_HP_PLUS buff, truncated to int. It then refills _hp to that value.
    /// Example: status 5000 with a mode note of half of kRateDivisor gives 2500; a buff rate of a
    /// tenth of kRateDivisor gives 2750; 100 flat points give 2850.
    /// </summary>
    public override void UpdateMaxHp() {
        HeroUIConst.HeroStatus status = null;

		if (this != null) {
			status = HeroUIDataManager.Instance.HeroStatus (this);
		} else {
			status = HeroUIDataManager.Instance.HeroStatus (_heroInfo);
		}

        float plusPoint = GetBuffOptionPoint(OptionTypeEnum.kMAX_HP_PLUS);
        float rate = GetBuffOptionPoint(OptionTypeEnum.kMAX_HP_RATE);

        float tmpMaxHp = status.hp;

        // An active knight duel UI takes precedence over the battle type. The team and arena notes
        // apply only when it is inactive, and other battle types keep the status HP unscaled.
        if (KnightDuelUI.Instance.gameObject.activeSelf)
        {
            tmpMaxHp *= GlobalTable.GetNote("KnightHPRate") / kRateDivisor;
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kPvpTeam)
        {
            tmpMaxHp = (tmpMaxHp * Table<GlobalTableData>.GetProperty("TeamMatchHPRate").Note) / kRateDivisor;
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kPvpArena)
        {
            tmpMaxHp = (tmpMaxHp * Table<GlobalTableData>.GetProperty("PvpArenaHPRate").Note) / kRateDivisor;
        }
        _maxHp = (int)(tmpMaxHp * (1.0f + rate / kRateDivisor) + plusPoint);

        _hp = _maxHp;
    }

    /// <summary>
    /// Installs the base attack and active skills. Each active skill's row is looked up as base ID
    /// × 1000 + grade + 1, so base skill 12 at grade 1 reads row 12002. Only IDs present in
    /// _skill_list are loaded. Each one appends to _skillProperty, seeds _skillUseCount at the same
    /// index and adds a SkillCoolTime component; the table value is in hundredths, so 250 becomes
    /// 2.5 seconds. Nothing is cleared first, so every call appends again.
    /// </summary>
    void SetSkill() {
        int i = 0;

        if (null == _skill_list) {
            _skill_list = new Dictionary<int, int>();
            
            for (i = 0; i < _data.SkillID.Length; i++) {
                if (0 == _data.SkillID[i]) {
                    continue;
                } else {
                    if (!_skill_list.ContainsKey(_data.SkillID[i])) {
                        _skill_list.Add(_data.SkillID[i], 1);
                    }
                }
            }
        }

        // Two base attack rows are read. A missing row is logged and left null, and the attack
        // range comes from the first row only.
        for (i = 0; i < 2; i++) {
            _baseAttackSkillProproperty[i] = SkillTable.GetProperty(_data.BaseAttackID[i]);

            if (null == _baseAttackSkillProproperty[i]) {
                SimpleDebug.NativeDebug.LogError(string.Format("HeroCharacter[{0}] SkillProperty Not Found. BaseAttackID_{1}[{2}]", _heroTableID, i, _data.BaseAttackID[i]));
            }
        }

        if (_baseAttackSkillProproperty[0] != null) {
            _attackRange = _baseAttackSkillProproperty[0].Distance;
        }

        if (_data.SkillCount > 0) {
            for (i = 0; i < _data.SkillCount; i++) {
                if (_skill_list.ContainsKey(_data.SkillID[i])) {
                    SkillTableData skillData = SkillTable.GetProperty(_data.SkillID[i] * 1000 + _skill_list[_data.SkillID[i]] + 1);

                    if (null != skillData) {
                        if (_skill_list.ContainsKey(_data.SkillID[i])) {
                            _skillProperty.Add(skillData);
                            _skillUseCount[_skillProperty.Count - 1] = skillData.BeginSkillNo;
                            SkillCoolTime coolTime = gameObject.AddComponent<SkillCoolTime>();
                            coolTime.SetCoolTime((float)skillData.CoolTime / 100);
                            _skillCoolTime.Add(coolTime);
                        } else {
                            SimpleDebug.NativeDebug.LogError(string.Format("HeroCharacter[{0}] skillList do not have Skill_ID[{1}]", _heroTableID, _data.SkillID[i]));
                        }
                    } else {
                        SimpleDebug.NativeDebug.LogError(string.Format("HeroCharacter[{0}] SkillTable Property Not Found. Skill_ID[{1}]", _heroTableID, _data.SkillID[i]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Requests every listed effect prefab and sound object from ResourceManager before they are
    /// needed, ignoring the results. Effect names are parsed case-insensitively into EffectID, and
    /// Enum.Parse throws on a name the enum lacks. Names with no EffectInfo entry are skipped.
    /// </summary>
    private void PreLoadEffectSound() {
        if (_data.EffectList != null) {
            for (int i = 0; i < _data.EffectList.Length; i++) {
                EffectID effectID = (EffectID)System.Enum.Parse(typeof(EffectID), _data.EffectList[i], true);
                EffectInfo tempInfo = EffectInfoTable.GetPropertyFromEffectID(effectID);

                if (tempInfo != null) {
                    ResourceManager.Instance.RetrieveObject<GameObject>(tempInfo.PrefabPath);
                }
            }
        }

        if (_data.SoundList != null) {
            for (int i = 0; i < _data.SoundList.Length; i++) {
                ResourceManager.Instance.RetrieveObject<GameObject>(string.Format("Resources/Sounds/{0}", _data.SoundList[i]));
            }
        }
    }

    /// <summary>
    /// Sets only identity, side and the saved level and experience, leaving stats, items and skills
    /// untouched. Nothing changes unless both arguments are non-null.
    /// </summary>
    public void SetWipeOutHeroData(HeroTableData heroData, HeroInfo heroInfo) {
       
        if (null != heroData && null != heroInfo) {
            _isEnemy = false;
            _data = heroData;
            _heroInfo = heroInfo;
            _heroTableID = _data.ID;
            _isHero = true;
            _saveLevel = heroInfo.level;
            _saveExp = heroInfo.exp;
        }
    }

	/// <summary>
	/// Full setup from stored hero info. Order matters: stats and items must be in place before the
	/// animation speed and UpdateMaxHp read options. _skill_list must be assigned before SetSkill
	/// reads it, and SetSetItem runs last, once _itemList holds every item. A characterIndex below
	/// 1 marks the hero that also receives the selected battle potions.
	/// </summary>
	public void SetHeroData(HeroTableData heroData, HeroInfo heroInfo, int characterIndex) {
		if (heroData != null) {
			// DataCode is the game object name up to the first underscore, so "Knight_01" yields
			// "Knight". It prefixes the attack animation names below.
			string[] splited = gameObject.name.Split ('_');

			if (splited != null) {
				DataCode = splited [0];
			} else {
				DataCode = gameObject.name;
			}

			_isEnemy = false;
			_data = heroData;
			_heroInfo = heroInfo;
			_heroTableID = _data.ID;
			_isHero = true;
			_attack = heroData.Attack;
			_defence = heroData.Defence;
			_hp = heroData.HP;
			_maxHp = heroData.HP;
			_runSpeed = heroData.RunSpeed;
			_dashSpeed = heroData.DashSpeed;
			_baseAttackRate = heroData.BaseAttackRate;
			_dashDistance = heroData.DashDistance;
			_enchantRate = heroData.EnchantRate;
			// This overload uses a fixed sight distance of 5.0 rather than the table's
			// SightDistance.
			_sightDistance = 5.0f;
			_moveActive = true;
			_randomDamageRate = heroData.RandomDamageRate;
			_level = heroInfo.level;
			_enchant = heroInfo.enchant;
			_baseCriticalDamage = heroData.CriticalDamage;
			_baseCriticalRate = heroData.CriticalRate;
			_hPRecover = heroData.HPRecover;
			// Table values in hundredths become seconds and units: RecoverTime 150 is 1.5 seconds,
			// and ColliderSize 50 is a radius of 0.5.
			_recoverTime = (float)heroData.RecoverTime / 100.0f;
			_radius = (float)heroData.ColliderSize / 100.0f;
			_damageSound = _data.DamageSound;
			_fxScale = (float)_data.FxScale / kRateDivisor;
			SpecializeData = heroInfo.SpecializeData;
			 
			// An attribute item ID of 0 means no attribute; otherwise the attribute comes from
			// that item's table row.
			if (0	== heroInfo.attribute_id) {
				_attributeID	= 0;
			} else {
				_attributeID	= ItemTable.GetProperty(heroInfo.attribute_id).AttributeID;
			}

			_attributeTableData	= Table<AttributeTableData>.GetProperty(_attributeID);
			 
			_lastHPRecoverTime	= 0;
			LevelTableData levelTableData = LevelTable.GetPropertyFromLevel (_level);
			_attackGrade = levelTableData.AttackGrade;
			// _itemEnchantList ends up with exactly three entries here, in weapon, armor,
			// accessory order. An empty slot, or an item not found in the inventory, gets 0, so
			// positions stay fixed even when _itemList skips an item.
			_itemEnchantList.Clear ();

			ItemInfo findItem = null;

			if (0 != heroInfo.weapon_id) {
				if (ItemInven.Instance.GetItemInfo(heroInfo.weapon_id, out findItem)) {
					_itemList.Add(findItem);
					_itemEnchantList.Add (findItem.enchant);
				} else {
					_itemEnchantList.Add (0);
				}
			} else {
				_itemEnchantList.Add (0);
			}

			if (0 != heroInfo.armor_id) {
				if (ItemInven.Instance.GetItemInfo(heroInfo.armor_id, out findItem)) {
					_itemList.Add(findItem);
					_itemEnchantList.Add (findItem.enchant);
				} else {
					_itemEnchantList.Add (0);
				}
			} else {
				_itemEnchantList.Add (0);
			}

			if (0 != heroInfo.accessory_id) {
				if (ItemInven.Instance.GetItemInfo(heroInfo.accessory_id, out findItem)) {
					_itemList.Add(findItem);

					// An accessory whose skill row exists also gets its own SkillCoolTime
					// component, with the table cooldown in hundredths of a second.
					SkillTableData accessorySkill = SkillTable.GetProperty(findItem.tableData.SkillID);

					if (accessorySkill != null) {
						SkillCoolTime coolTime = gameObject.AddComponent<SkillCoolTime>();
						coolTime.SetCoolTime((float)accessorySkill.CoolTime / 100);
						_accessorySkillProperty = accessorySkill;
						_accessorySkillCoolTime = coolTime;
					}
					_itemEnchantList.Add (findItem.enchant);
				} else {
					_itemEnchantList.Add (0);
				}
			} else {
				_itemEnchantList.Add (0);
			}

            // Potions are skipped entirely during the scenario tutorial. Otherwise the selection
            // comes from the UI state that matches the current battle type, with 0 entries
            // filtered out; other battle types leave it null.
            if (!ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
            {
                int[] _selectPortion = null;
                if (BattleManager.Instance) {
                    switch (BattleManager.Instance.GetCurrentBattleType ()) {
                    case BattleTypeEnum.kAdvQuest:
                        if (HeroUIStateAdv.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStateAdv.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    case BattleTypeEnum.kPvpArena:
                        if (HeroUIStatePvpArena.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStatePvpArena.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    case BattleTypeEnum.kPvpTeam:
                        if (HeroUIStatePvpTeam.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStatePvpTeam.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    case BattleTypeEnum.kTownBattle:
                        if (HeroUIStateTownBattle.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStateTownBattle.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    case BattleTypeEnum.kBattleChallenge:
                        if (HeroUIStateChallenge.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStateChallenge.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    case BattleTypeEnum.kBatttleTrial:
                        if (HeroUIStateMagicTrial.Instance) {
                            _selectPortion = Array.FindAll<int> (HeroUIStateMagicTrial.Instance.GetSelectPortion (), (portion) => portion != 0);
                        }
                        break;
                    }
                }

                if (_selectPortion != null) {
                    // Only the hero with characterIndex below 1 carries the potion items. Potion
                    // IDs not found in the inventory are skipped.
                    if (characterIndex < 1) {
                        for (int i = 0; i < _selectPortion.Length; i++) {
                            findItem = null;
                            if (ItemInven.Instance.GetItemInfo (_selectPortion [i], out findItem)) {
                                _itemList.Add (findItem);
                            }
                        }
                    }
                    // Gold and experience bonus rates from the item options, divided by
                    // kRateDivisor, go to the manager of the current quest, challenge or trial
                    // battle. A rate of 0 or less is not sent. The rates are read whether or not
                    // this hero received potions.
                    if (BattleManager.Instance && BattleManager.Instance.GetCurrentBattleType () == BattleTypeEnum.kAdvQuest) {
                        float goldRate = GetItemOptionPoint (OptionTypeEnum.kMONEY_RATE) / kRateDivisor;
                        float expRate = GetItemOptionPoint (OptionTypeEnum.kEXP_RATE) / kRateDivisor;

                        if (goldRate > 0.0f) {
                            QuestManager.Instance.SetGoldRate (goldRate);
                        }

                        if (expRate > 0.0f) {
                            QuestManager.Instance.SetExpRate (expRate);
                        }
                    } else if (BattleManager.Instance && BattleManager.Instance.GetCurrentBattleType () == BattleTypeEnum.kBattleChallenge) {
                        float goldRate = GetItemOptionPoint (OptionTypeEnum.kMONEY_RATE) / kRateDivisor;
                        float expRate = GetItemOptionPoint (OptionTypeEnum.kEXP_RATE) / kRateDivisor;

                        if (goldRate > 0.0f) {
                            ChallengeBattleManager.Instance.SetGoldRate (goldRate);
                        }

                        if (expRate > 0.0f) {
                            ChallengeBattleManager.Instance.SetExpRate (expRate);
                        }
                    } else if (BattleManager.Instance && BattleManager.Instance.GetCurrentBattleType () == BattleTypeEnum.kBatttleTrial) {
                        float goldRate = GetItemOptionPoint (OptionTypeEnum.kMONEY_RATE) / kRateDivisor;
                        float expRate = GetItemOptionPoint (OptionTypeEnum.kEXP_RATE) / kRateDivisor;

                        if (goldRate > 0.0f) {
                            TrialBattleManager.Instance.SetGoldRate (goldRate);
                        }

                        if (expRate > 0.0f) {
                            TrialBattleManager.Instance.SetExpRate (expRate);
                        }
                    }
                }
            }

			AddAniClip ("attack1");
			AddAniClip ("attack2");

			// Attack clip speed = AnimationSpeed note / 100 + attack speed rate / kRateDivisor. A
			// note of 100 and a bonus rate of a fifth of kRateDivisor give 1.2. Clips missing from
			// the animation component are left alone.
			float atkSpeed = GetItemOptionPoint (OptionTypeEnum.kATTACK_SPEED_RATE) / kRateDivisor;

			string strAni = DataCode + "_" + "attack1";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			strAni = DataCode + "_" + "attack2";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			UpdateMaxHp();
			_skill_list = _heroInfo.skill_list;
			SetSkill();

			_saveLevel = heroInfo.level;
			_saveExp = heroInfo.exp;

			PreLoadEffectSound();
			SetSetItem();
		}
	}

	/// <summary>
	/// Setup from explicit ItemInfo objects. An item counts as absent when it is null or its uid is
	/// 0, and an accessory also needs table data. Unlike the HeroInfo overload, it leaves _isEnemy,
	/// _itemEnchantList, _lastHPRecoverTime, the saved level and experience, and potions untouched.
	/// It takes sight distance from the table.
	/// </summary>
	public void SetHeroData(HeroTableData heroData, int level, int enchant, ItemInfo weapon, ItemInfo armor, ItemInfo accessory, int attributeID, Dictionary<int, int> skill_list, ItemInfo attributeinfo = null, SpecializationTableData[] specializeData = null)
	{
		if (heroData != null)
		{
			string[] splited = gameObject.name.Split ('_');

			if (splited != null) {
				DataCode = splited [0];
			} else {
				DataCode = gameObject.name;
			}

			_data						= heroData;
			_heroTableID				= _data.ID;
			_isHero						= true;
			_attack						= heroData.Attack;
			_defence					= heroData.Defence;
			_hp							= heroData.HP;
			_maxHp						= heroData.HP;
			_runSpeed					= heroData.RunSpeed;
			_dashSpeed					= heroData.DashSpeed;
			_baseAttackRate				= heroData.BaseAttackRate;
			_dashDistance				= heroData.DashDistance;
			_enchantRate				= heroData.EnchantRate;
			_sightDistance				= heroData.SightDistance;
			_moveActive					= true;
			_randomDamageRate			= heroData.RandomDamageRate;
			_level						= level;
			_enchant					= enchant;
			_baseCriticalDamage			= heroData.CriticalDamage;
			_baseCriticalRate			= heroData.CriticalRate;
			_radius						= (float)heroData.ColliderSize / 100;
			_damageSound				= _data.DamageSound;
			_fxScale					= (float)_data.FxScale / kRateDivisor;

			AttributeInfo = attributeinfo;

			SpecializeData = specializeData;

			if (0 == attributeID) {
				_attributeID	= 0;
			} else {
				_attributeID	= ItemTable.GetProperty(attributeID).AttributeID;
			}

			_attributeTableData	= Table<AttributeTableData>.GetProperty(_attributeID);

			LevelTableData levelTableData		= LevelTable.GetPropertyFromLevel(_level);
			_attackGrade				= levelTableData.AttackGrade;

			ItemTableData findItemData = null;

			if (weapon != null && weapon.uid != 0) {
				_itemList.Add (weapon);
			}

			if (armor != null && armor.uid != 0) {
				_itemList.Add (armor);
			}

			if (accessory != null && accessory.uid != 0) {
				findItemData = accessory.tableData;	

				if (findItemData != null) {
					_itemList.Add (accessory);

					SkillTableData accessorySkill = SkillTable.GetProperty (findItemData.SkillID);

					if (accessorySkill != null) {
						SkillCoolTime coolTime = gameObject.AddComponent<SkillCoolTime> ();
						coolTime.SetCoolTime ((float)accessorySkill.CoolTime / 100);
						_accessorySkillProperty = accessorySkill;
						_accessorySkillCoolTime = coolTime;
					}
				}
			}

			AddAniClip ("attack1");
			AddAniClip ("attack2");

			float atkSpeed = GetItemOptionPoint (OptionTypeEnum.kATTACK_SPEED_RATE) / kRateDivisor;

			string strAni = DataCode + "_" + "attack1";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			strAni = DataCode + "_" + "attack2";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			UpdateMaxHp();
			_skill_list = skill_list;
			SetSkill();

			PreLoadEffectSound();
			SetSetItem();
		}
	}

    /// <summary>
    /// Setup from item table IDs alone. Each found ID becomes a new ItemInfo carrying only
    /// item_table_id, so no uid or enchant is known. IDs of 0, or IDs missing from ItemTable, are
    /// skipped. _itemEnchantList is cleared and left empty; the enchant overload below fills it
    /// afterwards.
    /// </summary>
    public void SetHeroData(HeroTableData heroData, int level, int enchant, int weaponID, int armorID, int accessoryID, int attributeID, Dictionary<int, int> skill_list) {
        if (null != heroData) {
            string[] splited = gameObject.name.Split('_');

            if (null != splited) {
                DataCode = splited[0];
            } else {
                DataCode = gameObject.name;
            }

            _isEnemy = false;
            _data = heroData;
            _heroTableID = _data.ID;
            _isHero = true;
            _attack = heroData.Attack;
            _defence = heroData.Defence;
            _hp = heroData.HP;
            _maxHp = heroData.HP;
            _runSpeed = heroData.RunSpeed;
            _dashSpeed = heroData.DashSpeed;
            _baseAttackRate = heroData.BaseAttackRate;
            _dashDistance = heroData.DashDistance;
            _enchantRate = heroData.EnchantRate;
            _sightDistance = heroData.SightDistance;
            _moveActive = true;
            _randomDamageRate = heroData.RandomDamageRate;
            _level = level;
            _enchant = enchant;
            _baseCriticalDamage = heroData.CriticalDamage;
            _baseCriticalRate = heroData.CriticalRate;
            _radius = (float)heroData.ColliderSize / 100;
            _damageSound = _data.DamageSound;
            _fxScale = (float)_data.FxScale / kRateDivisor;

            if (attributeID == 0) {
                _attributeID = 0;
            } else {
                ItemTableData findAttribute = ItemTable.GetProperty(attributeID);

                if (null != findAttribute) {
                    _attributeID = findAttribute.AttributeID;
                } else {
                    // When the attribute item is missing, the error is logged and _attributeID
                    // keeps its previous value.
                    NativeDebug.LogError("Not found Attribute Item");
                }
            }
            _attributeTableData = Table<AttributeTableData>.GetProperty(_attributeID);
            LevelTableData levelTableData = LevelTable.GetPropertyFromLevel(_level);
            _attackGrade = levelTableData.AttackGrade;

            ItemTableData findItemData = null;

            if (0 != weaponID) {
                findItemData = ItemTable.GetProperty(weaponID);

                if (null != findItemData) {
                    ItemInfo tempItemInfo = new ItemInfo();
                    tempItemInfo.item_table_id = findItemData.ID;
                    _itemList.Add(tempItemInfo);
                }
            }

            if (0 != armorID) {
                findItemData = ItemTable.GetProperty(armorID);

                if (null != findItemData) {
                    ItemInfo tempItemInfo = new ItemInfo();
                    tempItemInfo.item_table_id = findItemData.ID;
                    _itemList.Add(tempItemInfo);
                }
            }

            if (0 != accessoryID) {
                findItemData = ItemTable.GetProperty(accessoryID);

				if (null != findItemData) {
					ItemInfo tempItemInfo = new ItemInfo();
					tempItemInfo.item_table_id = findItemData.ID;
					_itemList.Add(tempItemInfo);

					SkillTableData accessorySkill = SkillTable.GetProperty(findItemData.SkillID);

					if (accessorySkill != null) {
						SkillCoolTime coolTime = gameObject.AddComponent<SkillCoolTime>();
						coolTime.SetCoolTime((float)accessorySkill.CoolTime / 100);
						_accessorySkillProperty = accessorySkill;
						_accessorySkillCoolTime = coolTime;
					}
				}
            }

			_itemEnchantList.Clear ();

            AddAniClip("attack1");
            AddAniClip("attack2");

			float atkSpeed = GetItemOptionPoint (OptionTypeEnum.kATTACK_SPEED_RATE) / kRateDivisor;

			string strAni = DataCode + "_" + "attack1";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			strAni = DataCode + "_" + "attack2";

			if (animation [strAni] != null) {
				animation [strAni].speed = Table<GlobalTableData>.GetProperty ("AnimationSpeed").Note / 100.0f + atkSpeed;
			}

			UpdateMaxHp();

            _skill_list = skill_list;
            SetSkill();

            PreLoadEffectSound();
			SetSetItem();
        }
    }

    /// <summary>
    /// Runs the table-ID setup, then appends the three enchant levels in weapon, armor, accessory
    /// order, the same layout the HeroInfo overload builds.
    /// </summary>
    public void SetHeroData(HeroTableData heroData, int level, int enchant, int weaponID, int armorID, int accessoryID, int attributeID, Dictionary<int, int> skill_list, int weaponEnchant, int armorEnchant, int accessoryEnchant) {
        SetHeroData(heroData, level, enchant, weaponID, armorID, accessoryID, attributeID, skill_list);

        _itemEnchantList.Add(weaponEnchant);
        _itemEnchantList.Add(armorEnchant);
        _itemEnchantList.Add(accessoryEnchant);
    }

	/// <summary>
	/// Looks for a completed equipment set, judged only against the first item's SetID. For each
	/// item, it counts the items sharing that SetID; once the count reaches that item's SetCount,
	/// it stores the item's table data in _setItem and stops. Example: three items with SetID 7,
	/// where item 0 needs 3, set item 0's data on the third match. If no set completes, _setItem
	/// ends null; with an empty list or a null first item, it is left as it was.
	/// </summary>
	private void SetSetItem()
	{
		int id = 0;
	
		if (_itemList.Count > 0 && _itemList[0] != null) 
		{
			id = _itemList[0].tableData.SetID;
			_setItem = null;

			for (int i = 0; i < _itemList.Count; ++i) 
			{
				int count = _itemList[i].tableData.SetCount;
				int temp = 0;

				for (int j = 0; j < _itemList.Count; ++j) 
				{
					if (id == _itemList[j].tableData.SetID) 
					{
						++temp;
						if (temp >= count)
						{
							_setItem = _itemList[i].tableData;
							return;
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Returns the position of the first heal skill within _useActiveSkill, not its skill index, or
    /// -1 if there is none.
    /// </summary>
    private int GetHealSkillNumber() {
        for (int i = 0; i < _useActiveSkill.Count; i++) {
            if (_skillProperty[_useActiveSkill[i]].SkillType == SkillType.kHeal) {
                return i;
            }
        }
        return -1;
    }

    private void RemoveUseActiveHealSkill() {
        for (int i = 0; i < _useActiveSkill.Count; i++) {
            if (_skillProperty[_useActiveSkill[i]].SkillType == SkillType.kHeal) {
                // Stepping i back after RemoveAt keeps the next entry, which has shifted into
                // position i, from being skipped.
                _useActiveSkill.RemoveAt(i--);
            }
        }
    }

    /// <summary>
    /// Fires skill i as chosen by UseAutoSkill, then reports it to any running online battle.
    /// </summary>
    void HeroAutoSkillUse(int i) {
        // auto skill
        if (i > 0) {
            if (_skillProperty[i].SkillType == SkillType.kLowHPRecoverHp) {
                float hpRate = _skillProperty[i].GetOptionPointWithType(OptionTypeEnum.kLowHPRecoverHp);
                float conditionRate = hpRate / kRateDivisor / kRateDivisor;
                if (GetHpRatio() > conditionRate) {
                    return;
                }
            }
            _skillCoolTime[i].ResetCoolTime();
            UseSkillWithoutAnimation(_skillProperty[i]);
        } else {
            // Skill 0 plays through the skill state and its "skill" + AnimationNumber clip, but
            // only in team PvP, adventure quest and guild quest battles with auto skill on. In
            // other battle types nothing is cast, yet the network messages below still run.
            if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kPvpTeam ||
				BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest ||
				BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest) {
                if (!_isAutoSkill) {
                    return;
                }
                ChangeState(CharacterStateType.eSkill);
                CharacterSkillState baseSkillState = (CharacterSkillState)_currentState;
                baseSkillState._skill = _skillProperty[i];

                string strAni = "skill" + baseSkillState._skill.AnimationNumber;

                baseSkillState.SetSkillAni(strAni, i);
            }
        }
        // In a running arena match, robot mode only refreshes the battle slot UI and returns
        // before the transcript check. A live match sends the skill index with this hero's uid.
        if (PvpArenaManager.Instance != null && PvpArenaManager.Instance._isPvpArenaStart) {
            if (PvpArenaManager.Instance.IsRobotMode) {
                PvpArenaBattleUI.Instance.UpdateBattleSlotUI();
                return;
            } else {
				PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_UseSkill((short)i, _heroInfo.uid);
            }
        }

        // During a loaded and started transcript boss battle, the use is sent with the real
        // target's transcript user ID and monster flag, or 0 and false when there is no real
        // target.
        if (TranscriptBossBattleManager.Instance != null && TranscriptBossBattleManager.Instance.IsArenaLoadComplete && TranscriptBossInfo.Instance.IsStartBattle) {
            int realTargetUId = 0;
            bool realTargetIsMonster = false;

            if (_realTarget != null) {
                realTargetUId = _realTarget.TranscriptBossUserID;
                realTargetIsMonster = _realTarget._isMonster;
            }

            TranscriptBossBattleManager.Instance.Send_Transcript_Battle_UseSkill((short)i, false, IsTranscriptSummonHero, TranscriptBossSummonHeroID,
				TranscriptBossUserID, realTargetUId, realTargetIsMonster);

            SimpleDebug.NativeDebug.LogError("send use skill 3");
        }
    }

    /// <summary>
    /// Fires at most one auto skill per frame: skills are tried in list order, and the loop stops
    /// at the first one for which UseAutoSkill returns true. In an adventure quest whose current
    /// step has no living monster, it drops out of the skill state to idle instead. In transcript
    /// boss or PvP mode, enemy-side heroes skip the AI.
    /// </summary>
    private void SkillAI() {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest &&
            CharacterManager.Instance.AllDeadCurrentStepMonster()) {
            if (_currentState.StateType == CharacterStateType.eSkill) {
                ChangeState(CharacterStateType.eIdle);
            }
            return;
        }
        if (IsTranscriptBossMode || _pvpMode) {
            if (_isEnemy) {
                return;
            }
        }
        for (int i = 0; i < _skillProperty.Count; i++) {
            if (_skillUseCount[i] > 0 || _skillUseCount[i] == -1) {
                if (IsEnabledUseSkill(i)) {
                    SkillTableData skillProperty = _skillProperty[i];
                    if (UseAutoSkill(skillProperty, i)) {
                        break;
                    }
                }
            }
        }
    }

    // AccessorySkill AI
    private void UseAccessorySkillAI(SkillTableData skill) {
        // The trigger rules mirror UseAutoSkill but call UseAccessorySkill. Target-based rules
        // need a target, a failed casting roll does nothing (no cooldown reset), and the HP rule
        // looks only at this hero's own HP ratio.
        if (_target != null) {
            // CastingSkill
            if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kCasting) {
                int compareValue = UnityEngine.Random.Range(1, 10000);
                if (compareValue <= skill.BeginSkillNote) {
                    UseAccessorySkill();
                    return;
                }
				// Distance
            } else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAttackDistanceOut) {
                float distance = Vector3.Distance(_target.gameObject.transform.localPosition, gameObject.transform.localPosition);
                if (distance >= ((float)skill.BeginSkillNote / 100f)) {
                    UseAccessorySkill();
                    return;
                }
				// UnDistance
            } else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAttackDistanceIn) {
                float distance = Vector3.Distance(_target.gameObject.transform.localPosition, gameObject.transform.localPosition);
                if (distance <= ((float)skill.BeginSkillNote / 100f)) {
                    UseAccessorySkill();
                    return;
                }
				// AgroTime
            } else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAgroTime) {
                if ((Time.realtimeSinceStartup - _agroStartTime) >= ((float)skill.BeginSkillNote / 100f)) {
                    UseAccessorySkill();
                    return;
                }
            }
        }
        if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kHitPoint) {
            if (_hp / (float)_maxHp <= ((float)skill.BeginSkillNote / kRateDivisor)) {
                UseAccessorySkill();
                return;
            }
        }
    }

	/// <summary>
	/// Uses the auto skill.
	/// </summary>
	/// <returns><c>true</c>, if auto skill was used, <c>false</c> otherwise.</returns>
	/// <param name="skill">Skill.</param>
	/// <param name="skillNo">Skill no.</param>
    private bool UseAutoSkill(SkillTableData skill, int skillNo) {
        // Skill 0 is tried only when auto skill is on. The result is true when a skill fired, and
        // also when a casting roll failed, because that failure still resets the cooldown and ends
        // SkillAI's loop for the frame.
        if (skillNo == 0 && !_isAutoSkill){
            return false;
        }

        if (_target != null) {
            // CastingSkill
			if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kCasting) {
                // Integer Random.Range excludes its upper bound, so the roll is 1 to 9999. A
                // BeginSkillNote of 2500 fires about a quarter of the time.
                int compareValue = UnityEngine.Random.Range(1, 10000);
				if (compareValue <= skill.BeginSkillNote) {
					HeroAutoSkillUse(skillNo);
					return true;
				} else {
					// Casting AI for Not Casting
					_skillCoolTime[skillNo].ResetCoolTime();
					return true;
				}
				// Distance
			} else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAttackDistanceOut) {
                // BeginSkillNote is in hundredths of a unit, so 350 fires at a distance of 3.5 or
                // more; the "in" rule below fires at 3.5 or less.
                float distance = Vector3.Distance(_target.gameObject.transform.localPosition, gameObject.transform.localPosition);
				if (distance >= ((float)skill.BeginSkillNote / 100f)) {
					HeroAutoSkillUse(skillNo);
					return true;
				}
				// UnDistance
			} else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAttackDistanceIn) {
				float distance = Vector3.Distance(_target.gameObject.transform.localPosition,gameObject.transform.localPosition);

                if (distance <= ((float)skill.BeginSkillNote / 100f)) {
					HeroAutoSkillUse(skillNo);
					return true;
				}
				// AgroTime
            } else if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kAgroTime) {
                // Agro time uses real time since startup, so a note of 150 fires once 1.5 seconds
                // have passed since _agroStartTime, regardless of time scale.
                if ((Time.realtimeSinceStartup - _agroStartTime) >= ((float)skill.BeginSkillNote / 100f)) {
					HeroAutoSkillUse(skillNo);
					return true;
				}
			}
        }
        // HitPoint
        if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kHitPoint) {
            // In team-style UI states with the team battle UI enabled, each slot on this hero's
            // side (button name containing "Player" or "Enemmy") is checked through its HP slider.
            // Otherwise every hero in PlayerManager is checked. The first one at or below
            // BeginSkillNote / kRateDivisor fires the skill.
            if ((TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kPvpTeamResOccupy ||
                TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kKnightDuelUI || 
                TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kPvpTeam || 
                TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kGuildUI) &&
                PvpTeamBattleUI.Instance != null && PvpTeamBattleUI.Instance.enabled) {
                PvpTeamHeroSlot[] find = PvpTeamBattleUI.Instance.GetComponentsInChildren<PvpTeamHeroSlot>();

                if (find != null) {
                    foreach (PvpTeamHeroSlot child in find) {
                        if (!_isEnemy && child._heroSlotButton.name.Contains("Player") && child._hpSlider.value <= (float)skill.BeginSkillNote / kRateDivisor) {
                            HeroAutoSkillUse(skillNo);
                            return true;
                        } else if (_isEnemy && child._heroSlotButton.name.Contains("Enemmy") && child._hpSlider.value <= (float)skill.BeginSkillNote / kRateDivisor) {
                            HeroAutoSkillUse(skillNo);
                            return true;
                        }
                    }
                }
            } else {
                if (PlayerManager.Instance.Hero != null) {
                    List<HeroCharacter> heros = PlayerManager.Instance.Hero;

                    foreach (HeroCharacter child in heros) {
                        if (child._hp / (float)child._maxHp <= (float)skill.BeginSkillNote / kRateDivisor) {
                            HeroAutoSkillUse(skillNo);
                            return true;
                        }
                    }
                }
            }
        }
        // MeHP
        if (skill.BeginSkillType == HeroBeginSkillTypeEnum.kMePoint) {
            // The self-HP rule compares only this hero's HP ratio against the same threshold.
            if (_hp / (float)_maxHp <= (float)skill.BeginSkillNote / kRateDivisor) {
                HeroAutoSkillUse(skillNo);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Each frame, this runs the skill AI unless the hero is hidden. A team partner or friend hero
    /// more than 30 units from the controlled character is moved back toward it. A PvP friend hero
    /// with no target takes the target of the PvP character sharing its _pvpUID.
    /// </summary>
    public override void Update() {
        base.Update();
        if (_currentState == null) {
            return;
        }
        if (_currentState.StateType != CharacterStateType.eHide) {
            SkillAI();
        }
        if (gameObject.activeSelf && PlayerManager.Instance.GetPlayCharacter()) {	// 비활성화 되면 동작 안된다. 
			if (PlayerManager.Instance.IsTeamPartner(this) || _isFriendHero) {
				if (Vector3.Distance(PlayerManager.Instance.GetPlayCharacter().gameObject.transform.localPosition,gameObject.transform.localPosition) > 30) {
					MoveSet(PlayerManager.Instance.GetPlayCharacter().gameObject.transform.localPosition);
				}
			}
        }

		if (PvpArenaManager.Instance._isPvpArenaStart && _pvpMode && _isFriendHero && _target == null &&
			CharacterManager.Instance.GetPvpCharacter (_pvpUID)._target != null) {
			_target = CharacterManager.Instance.GetPvpCharacter (_pvpUID)._target;
		}
    }

    /// <summary>
    /// Returns 0 when the base skill is not in _skill_list.
    /// </summary>
    public int GetSkillGrade(int baseSkillID) {
        int skillGrade = 0;
        _skill_list.TryGetValue(baseSkillID, out skillGrade);
        return skillGrade;
    }

    /// <summary>
    /// Grade 0 returns the base row, and grades 1 and 2 follow UpSkillID_1 and UpSkillID_2. Any
    /// other grade also returns the base row.
    /// </summary>
    public SkillTableData GetSkillDataFromGrade(int baseSkillID, int grade) {
        SkillTableData currentSkill = SkillTable.GetProperty(baseSkillID);
        switch (grade) {
        case 0:
            return currentSkill;
        case 1:
            currentSkill = SkillTable.GetProperty(currentSkill.UpSkillID_1);
            break;
        case 2:
            currentSkill = SkillTable.GetProperty(currentSkill.UpSkillID_2);
            break;
        }
        return currentSkill;
    }

    /// <summary>
    /// Joystick handlers are added while the hero is enabled and removed on both disable and
    /// destroy, so a destroyed hero stops receiving events.
    /// </summary>
    void OnEnable() {
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }

    void OnDisable() {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    public override void OnDestroy() {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
        base.OnDestroy();
    }

    /// <summary>
    /// Stops and idles only for the hero movement joystick, and only when joystick control is on
    /// and the default state is move.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move) {
        if (!_bJoyStickControl) {
            return;
        }

        if (_defaultStateType != CharacterStateType.eMove) {
            return;
        }

        if (move.joystickName == "heromovejoystick") {
            MoveStop();
            ChangeState(CharacterStateType.eIdle);
        }
    }

    /// <summary>
    /// Input is ignored outside the idle, move and attack states, and within a 0.1 dead zone on
    /// both axes. The move point lies twice the axis value ahead in the XZ plane, so axis (0.5,
    /// 0.8) targets an offset of (1, 0, 1.6). Each such move drops the current target.
    /// </summary>
    void On_JoystickMove(MovingJoystick move) {
        if (!_bJoyStickControl) {
            return;
        }

        if (_currentState.StateType != CharacterStateType.eIdle && 
			_currentState.StateType != CharacterStateType.eMove && 
			_currentState.StateType != CharacterStateType.eAttack) {
            return;
        }

        if (move.joystickName == "heromovejoystick") {
            if (Mathf.Abs(move.joystickAxis.y) >= 0.1 || Mathf.Abs(move.joystickAxis.x) >= 0.1) {
                Vector3 movedirection = new Vector3(move.joystickAxis.x, 0, move.joystickAxis.y);
                movedirection *= 2f;
                MoveToPoint(transform.localPosition + movedirection);

                ChangeState(CharacterStateType.eMove);
                _target = null;
            }
        }
    }

    /// <summary>
    /// Coroutine: after the delay, it switches to the dead state and removes the hero from
    /// CharacterManager.
    /// </summary>
    public IEnumerator WaitForDie(float delaytime) {
        yield return new WaitForSeconds(delaytime);

        ChangeState(CharacterStateType.eDead);
        CharacterManager.Instance.RemoveCharacter(this);
    }

    /// <summary>
    /// Converts surplus experience into levels by recursion, each pass subtracting the threshold
    /// for this hero's grade (grade 1 reads index 0) from _nextLevelData. The test is strictly
    /// greater-than, so with a threshold of 100, 250 exp becomes two levels with 50 left, while
    /// exactly 100 stays as it is. Nothing here updates _nextLevelData, so every pass reads the
    /// same threshold.
    /// </summary>
    public void AddHeroExpWithGuildQuest() {
        if (_heroInfo.exp > _heroInfo._nextLevelData.LevelUpExp[Data.Grade - 1]) {
            _heroInfo.exp -= _heroInfo._nextLevelData.LevelUpExp[Data.Grade - 1];
            _heroInfo.level++;
            AddHeroExpWithGuildQuest();
        }
    }
}
