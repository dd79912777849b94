/*
 * Computes the attack, defense and HP shown for a hero, and turns those stats into a single combat
 * power number. It starts from base table stats scaled by level and enchant, floors that base,
 * applies the summed rate bonuses, then adds flat bonuses. The bonuses come from equipped item
 * options, one set bonus, socketed gems, specialization, guild skills, fetters and awakening. A
 * singleton MonoBehaviour offers overloads for each hero source: a HeroCharacter with its own item
 * list, a HeroInfo whose equipped items are looked up by id in ItemInven, a SomeoneInfo holding
 * item objects directly, or bare table data. The HeroInfo variants that shift level or enchant all
 * funnel into the private HeroStatusGet. These paths read shared singletons (ClientSocket,
 * GuildAltarUIManager, HeroInven, ItemInven, UserInfo, SomeoneUI), so those must exist before any
 * call.
 */
using System;
using UnityEngine;

/// <summary>
/// 현재 장착한 무기, 아이템을 표시해주는 HeroStatus를 종합한 값 계산 기능 
/// </summary>
public class HeroUIDataManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake. GetHeroFightRatio and GetSomeHeroFightRatio call
    /// through this field rather than through this, so it must be assigned before they run.
    /// </summary>
    public static HeroUIDataManager Instance;

    void Awake()
    {
        // A second copy destroys its own GameObject and returns before the assignment, so the
        // first registered instance stays in Instance.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    /// <summary>
    /// _level, _enchant가 없은 Hero Instance 사용
    /// </summary>
    /// <param name="heroCharacter">HeroCharacter 자료형</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatus(HeroCharacter heroCharacter)
    {
        // 방어코드..
        if (heroCharacter == null)
            return null;
        
        // Level and enchant come straight from the character. The stat calculation runs only when
        // level is at least 1 and enchant is at least 0; otherwise the method logs and falls
        // through to return null.
        int level		= heroCharacter._level;
        int enchant		= heroCharacter._enchant;
		if( 0 < level && 0 <= enchant)
        {
            // Base stats and the per-enchant growth rate come from the character's own table data.
            // The final formula divides each base stat by 100 before scaling.
            HeroTableData heroTableData = heroCharacter.Data;
            // EnchantRate is a growth rate in units of 1/10000 per enchant step. For example,
            // enchant 3 with EnchantRate 500 gives a factor of 1 + 3*500/10000 = 1.15.
            int reinforceWInt = heroTableData.EnchantRate;
            int attack = heroTableData.Attack;
            int defense = heroTableData.Defence;
            int hp = heroTableData.HP;

            // Accumulators without a suffix (optionAttack, optionDefense, optionHp) are flat
            // points added after scaling. The Percent and WInt accumulators are rates in 1/10000
            // units, applied as (1 + rate/10000) to the floored base.
            int optionAttack = 0;
            int optionAttackPercent = 0;

            int optionDefense = 0;
            int optionDefensePercent = 0;

            int optionHp = 0;
            int optionHpWInt = 0;
            int optionGuildAttack = 0;

            int optionGuildDefense = 0;

            int optionGuildHp = 0;
            int attackGuildPercent = 0;
            int defenceGuildPercent = 0;
            int hpGuildPercent = 0;

            // Guild skill bonuses follow three cases. A character of the local player that is not
            // in guild quest mode uses the logged-in account's guild, but only when its guild id
            // is not "-1". An enemy, including one in guild quest mode, uses the guild levels
            // carried on the character, resolved by id. A non-enemy in guild quest mode, or a
            // player with guild id "-1", gets no guild bonus at all.
            if (!heroCharacter.IsGuildQuestMode && !heroCharacter._isEnemy
                && !ClientSocket.Instance._loginResult.guildID.Equals("-1"))
            {
                // 길드스킬
                optionGuildAttack           = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.ATTACK);
                optionGuildDefense          = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.DEFENCE);
                optionGuildHp               = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.HP);

                attackGuildPercent          = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.ATTACK);
                defenceGuildPercent         = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.DEFENCE);
                hpGuildPercent              = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.HP);
                
                // Guild rates are folded into the rate accumulators at once. The flat guild values
                // stay in their own variables and are added only in the final sum.
                optionAttackPercent		    += attackGuildPercent;
                optionDefensePercent	    += defenceGuildPercent;
                optionHpWInt               += hpGuildPercent;
                
            }
            else if (heroCharacter._isEnemy)
            {
                // 길드스킬

                optionGuildAttack           = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(heroCharacter.GuildAttackLevel);
                // Enemy defense and HP bonuses are resolved the same way as attack, from the
                // GuildDefenceLevel and GuildHpLevel stored on the enemy character.
                optionGuildDefense          = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(heroCharacter.GuildDefenceLevel);
                optionGuildHp               = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(heroCharacter.GuildHpLevel);

                attackGuildPercent          = GuildAltarUIManager.Instance.GetGuildSkillRateByID(heroCharacter.GuildAttackLevel);
                defenceGuildPercent         = GuildAltarUIManager.Instance.GetGuildSkillRateByID(heroCharacter.GuildDefenceLevel);
                hpGuildPercent              = GuildAltarUIManager.Instance.GetGuildSkillRateByID(heroCharacter.GuildHpLevel);
                
                optionAttackPercent		    += attackGuildPercent;
                optionDefensePercent	    += defenceGuildPercent;
                optionHpWInt               += hpGuildPercent;
            }

            int specializeAddAttack = 0;
            int specializeAddDefense = 0;
            int specializeAddHp = 0;

            int specializeAddAttackWInt = 0;
            int specializeAddDefenseWInt = 0;
            int specializeAddHpWInt = 0;

            // SpecializeData slots 0, 1 and 2 map to attack, defense and HP. AttAmount1 is a flat
            // addition and AttAmount2 is a rate in 1/10000. A null slot leaves both values at 0,
            // and the code indexes up to slot 2.
            if (heroCharacter.SpecializeData != null)
            {
                if (heroCharacter.SpecializeData[0] != null)
                {
                    specializeAddAttack = heroCharacter.SpecializeData[0].AttAmount1;
                    specializeAddAttackWInt = heroCharacter.SpecializeData[0].AttAmount2;
                }

                if (heroCharacter.SpecializeData[1] != null)
                {
                    specializeAddDefense = heroCharacter.SpecializeData[1].AttAmount1;
                    specializeAddDefenseWInt = heroCharacter.SpecializeData[1].AttAmount2;
                }

                if (heroCharacter.SpecializeData[2] != null)
                {
                    specializeAddHp = heroCharacter.SpecializeData[2].AttAmount1;
                    specializeAddHpWInt = heroCharacter.SpecializeData[2].AttAmount2;
                }

                // The specialization rates are merged only inside this null check. The flat
                // specialization values are added in the final formula either way and are simply 0
                // when SpecializeData is null.
                optionAttackPercent += specializeAddAttackWInt;
                optionDefensePercent += specializeAddDefenseWInt;
                optionHpWInt += specializeAddHpWInt;
            }

            /////// 꾸미기 추가옵션
            int fetterAtkRate = 0;
            int fetterDefRate = 0;
            int fetterHpRate = 0;

            // For the player's own hero outside guild quest mode, fetter rates are derived from
            // the hero table's Fetters list. Enemies and guild quest mode instead use the rates
            // already stored on the character. During the scenario tutorial, the own-hero path
            // adds no fetter rate and only logs an error.
            if (!heroCharacter.IsGuildQuestMode && !heroCharacter._isEnemy)
            {
                if (ScenarioTutorialManager.Instance 
                    && ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
                {
                    NativeDebug.LogError("tutorial dont have place hero data ");
                }
                else
                {
                    FetterTableData fetterTableData = null;
                    int fetterStepOrder = 0;
                    // Each non-zero fetter id is looked up in FetterTable, and an id with no table
                    // row is logged and skipped. GetActiveFetterMinStar minus 1 is used as an
                    // index into FetterEffect. For example, a return of 3 selects FetterEffect[2].
                    // An index of 6, from a return of 7, adds nothing.
                    for (int i = 0; i < heroTableData.Fetters.Length; i++)
                    {
                        if (heroTableData.Fetters[i] != 0)
                        {
                            fetterTableData = FetterTable.GetProperty(heroTableData.Fetters[i]);
                            if (null == fetterTableData)
                            {
                                NativeDebug.LogError("the fettertabledata is null");
                            }
                            else
                            {
                                fetterStepOrder = HeroInven.Instance.GetActiveFetterMinStar(fetterTableData) - 1;
                                if (6 != fetterStepOrder)
                                {
                                    // Only attack, defense and HP fetter types add a rate. Any
                                    // other FetterType falls through the switch without effect.
                                    switch (fetterTableData.FetterType)
                                    {
                                        case FetterType.kAttack:
                                            fetterAtkRate += fetterTableData.FetterEffect[fetterStepOrder];
                                            break;
                                        case FetterType.kDefence:
                                            fetterDefRate += fetterTableData.FetterEffect[fetterStepOrder];
                                            break;
                                        case FetterType.kHp:
                                            fetterHpRate += fetterTableData.FetterEffect[fetterStepOrder];
                                            break;
                                    }
                                }
                            }
                        }
 
                    }
                }
                
            }
            else
            {
                fetterAtkRate += heroCharacter.FetterAtkRate;
                fetterDefRate += heroCharacter.FetterDefRate;
                fetterHpRate += heroCharacter.FetterHpRate;
            }

            // Fetter rates join the same rate totals as guild and specialization rates. All are
            // plain integer sums, so the order in which they are added does not matter.
            optionAttackPercent		+= fetterAtkRate;
            optionDefensePercent	+= fetterDefRate;
            optionHpWInt			+= fetterHpRate;
            /////// 꾸미기 추가옵션 End
            
            ItemInfo tempItem = null;
            ItemTableData tempItemTableData = null;
            // The set bonus uses the SetID of the character's _setItem, or 0 when it has none.
            // With 0, the set block below never runs.
            int selectSetItemID = heroCharacter._setItem != null ? heroCharacter._setItem.SetID : 0;

            // Each item in _itemList contributes three things in turn: its rolled options, at most
            // one set bonus, and the options of any gems in its slots.
            for (int index = 0;index < heroCharacter._itemList.Count;index++)
            {
                tempItem = heroCharacter._itemList[index];
                tempItemTableData   = tempItem.tableData;
                int enchantItem = tempItem.enchant;

	            // optiontype and optionvalue are parallel arrays. Each OPTION_TYPE code is routed
	            // to the matching OptionTypeEnum, and GetOptionPointWithType turns the stored
	            // value plus the item's enchant into points. Option codes not listed here add
	            // nothing.
	            for (int j = 0; j < tempItem.optiontype.Length; j++)
	            {
	                if (tempItem.optiontype[j] == (int)OPTION_TYPE.ATTACK_PLUS)
	                {
	                    optionAttack		+= tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kATTACK_PLUS, tempItem.optionvalue[j], enchantItem);
					}
					else if (tempItem.optiontype[j] == (int)OPTION_TYPE.ATTACK_RATE)
	                {
						optionAttackPercent += tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kATTACK_RATE, tempItem.optionvalue[j], enchantItem);
	                }
	                // 방어 추가옵션				
	                else if (tempItem.optiontype[j] == (int)OPTION_TYPE.DEFENSE_PLUS)
	                {
						optionDefense += tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kDEFENCE_PLUS, tempItem.optionvalue[j], enchantItem);
					}
                    // 방어 추가옵션 배율
	                else if (tempItem.optiontype[j] == (int)OPTION_TYPE.DEFENSE_RATE)
	                {
	                    optionDefensePercent    += tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kDEFENCE_RATE, tempItem.optionvalue[j], enchantItem);
					}
                    // Hp 추가옵션.							
	                else if (tempItem.optiontype[j] == (int)OPTION_TYPE.MAX_HP_PLUS)
	                {
	                    optionHp                += tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kMAX_HP_PLUS, tempItem.optionvalue[j], enchantItem);
					}
	                else if (tempItem.optiontype[j] == (int)OPTION_TYPE.MAX_HP_RATE)
	                {
						optionHpWInt			+= tempItemTableData.GetOptionPointWithType(OptionTypeEnum.kMAX_HP_RATE, tempItem.optionvalue[j], enchantItem);
					}
	            }

				// 세트 추가옵션.
                if (selectSetItemID > 0 && tempItemTableData.SetID == selectSetItemID)
                {
                    // Clearing the id as soon as the first matching item is found means the set
                    // bonus is added once per calculation, even when several equipped items share
                    // the set.
                    selectSetItemID = 0;
                    // The SetCount entries of the matching item's table are walked. Each
                    // SetOptionPoint is added raw, with no enchant scaling, to the accumulator
                    // chosen by SetOptionType.
                    for (int j = 0; j < tempItem.tableData.SetCount; j++)
                    {
                        if (tempItemTableData.SetOptionType[j] ==
                            OptionTypeEnum.kATTACK_PLUS)
                        {
                            optionAttack += tempItemTableData.SetOptionPoint[j];
                        }
                        else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kATTACK_RATE)
                        {
                            optionAttackPercent += tempItemTableData.SetOptionPoint[j];
                        }
                        else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_PLUS)
                        {
                            optionDefense += tempItemTableData.SetOptionPoint[j];
                        }
                        else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_RATE)
                        {
                            optionDefensePercent += tempItemTableData.SetOptionPoint[j];
                        }
                        else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_PLUS)
                        {
                            optionHp += tempItemTableData.SetOptionPoint[j];
                        }
                        else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_RATE)
                        {
                            optionHpWInt += tempItemTableData.SetOptionPoint[j];
                        }
                    }
                }

                // 보석 슬롯 추가옵션
				for( int j = 0; j < tempItem.Slot.Length; ++j )
				{
					// A slot value above 0 is a gem item id; 0 or below means an empty slot. Each
					// gem option is converted by the host item's GetOptionPointWithType with
					// enchant 0, so gem bonuses do not grow with the host item's enchant.
					if( tempItem.Slot[j] > 0 )
					{
						ItemTableData tempSlotItemTableData = ItemTable.GetProperty( tempItem.Slot[j] );
						for( int k = 0; k < tempSlotItemTableData.OptionType.Length; ++k )
						{
							if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_PLUS)
							{
								optionAttack		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_PLUS, tempSlotItemTableData.OptionPoint[k], 0);
							}
							else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_RATE )
							{
								optionAttackPercent += tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_RATE, tempSlotItemTableData.OptionPoint[k], 0);
							}
							else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_PLUS)
							{
								optionDefense		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_PLUS, tempSlotItemTableData.OptionPoint[k], 0);
							}
							else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_RATE )
							{
								optionDefensePercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_RATE, tempSlotItemTableData.OptionPoint[k], 0);
							}
							else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_PLUS )
							{
								optionHp			+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_PLUS, tempSlotItemTableData.OptionPoint[k], 0);					
							}
							else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_RATE )
							{
								optionHpWInt		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_RATE, tempSlotItemTableData.OptionPoint[k], 0);
							}
						}
					}
				}

            }

			// Level_Coefficient is the per-level growth in 1/10000 units. level * FL_Coefficient
			// is computed as an integer before the float division.
			int FL_Coefficient = GlobalTable.GetNote( "Level_Coefficient" );
            HeroUIConst.HeroStatus heroStatus = new HeroUIConst.HeroStatus();

            // Worked example with attack 12000, level 10, coefficient 500, enchant 2 and
            // EnchantRate 1000. The base is 120 * 1.5 * 1.2 = 216, floored to 216. A 2500 rate
            // gives 216 * 1.25 = 270. Adding 30 option, 5 account points, 10 specialization and 5
            // guild gives 320. Only the player's own heroes add the account-wide points from
            // UserInfo.
            if (!heroCharacter._isFriendHero && !heroCharacter._isEnemy)
            {
                heroStatus.attack    = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionAttackPercent / 10000f) + optionAttack
                + UserInfo.Instance.UserInfoData.attackPoint
                + specializeAddAttack + optionGuildAttack;

                heroStatus.defense   = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionDefensePercent / 10000f) + optionDefense
                + UserInfo.Instance.UserInfoData.defencePoint
                + specializeAddDefense + optionGuildDefense;

                heroStatus.hp        = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionHpWInt / 10000f) + optionHp
                + UserInfo.Instance.UserInfoData.hp
                + specializeAddHp + optionGuildHp;
            }
            else // 대표 캐릭터가 아닌경우는 UserInfo여부 체크하지 않음
            {
                // Friend and enemy heroes carry their own attackPoint, defencePoint and hpPoint.
                // Those are added instead of the local account's UserInfo points.
                heroStatus.attack    = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionAttackPercent / 10000f) + optionAttack
                + heroCharacter.attackPoint + specializeAddAttack + optionGuildAttack;

                heroStatus.defense   = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionDefensePercent / 10000f) + optionDefense
                + heroCharacter.defencePoint + specializeAddDefense + optionGuildDefense;

                heroStatus.hp        = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f)
                * (1 + enchant * reinforceWInt / 10000f)) * (1 + optionHpWInt / 10000f) + optionHp
                + heroCharacter.hpPoint + specializeAddHp + optionGuildHp;
            }

            // The returned values are floats. Only the level and enchant base is floored, so rate
            // multipliers can leave fractional stats.
            return heroStatus;
        }
        else
            Debug.Log("There is no HeroInfo data");

        // Reached when level is below 1 or enchant is negative.
        return null;
    }

    /// <summary>
    /// _level, _enchant가 있는 HeroInfo 사용
    /// </summary>
    /// <param name="hero">HeroInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatus(HeroInfo hero)
    {
        // Uses the hero's stored level and enchant unchanged. This path requires both a non-null
        // hero and a registered singleton.
        if (hero != null && Instance != null)
        {
            int level = hero.level;
            int enchant = hero.enchant;

            return HeroStatusGet(hero, level, enchant);
        }
        else
            Debug.Log("There is no HeroInfo data");

        return null;
    }

    /// <summary>
    /// _level, _enchant가 있는 HeroInfo 사용, 한 레벨 아래 강화로 계산
    /// </summary>
    /// <param name="hero">HeroInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatusBeforeLv(HeroInfo hero)
    {
        // Previews the stats one level below the current one. At level 1 the shifted level is 0,
        // which fails the check and returns null.
        int level = hero.level - 1;
        int enchant = hero.enchant;

        if (hero != null && 0 < level)
        {
            return HeroStatusGet(hero, level, enchant);
        }
        Debug.Log("There is no HeroInfo data or below 0");

        return null;
    }

    /// <summary>
    /// _level, _enchant가 있는 HeroInfo 사용, 한 레벨 위의 강화로 계산
    /// </summary>
    /// <param name="hero">HeroInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatusAfterLv(HeroInfo hero)
    {
        // Previews the stats one level above the current one. A failed check is reported through
        // NativeDebug.LogError instead of Debug.Log.
        int level = hero.level + 1;
        int enchant = hero.enchant;

        if (hero != null && 0 < level)
        {
            return HeroStatusGet(hero, level, enchant);
        }
        NativeDebug.LogError("There is no HeroInfo data or something else");

        return null;
    }

    /// <summary>
    /// _level, _enchant가 있는 HeroInfo 사용, 한 강화수치 아래로 계산
    /// </summary>
    /// <param name="hero">HeroInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatusBeforeEnchant(HeroInfo hero)
    {
        int level = hero.level;
        // Previews the stats one enchant below the current one. At enchant 0 the shifted value is
        // -1, so the method returns null.
        int enchant = hero.enchant - 1;

        if (hero != null && 0 <= enchant)
        {
            return HeroStatusGet(hero, level, enchant);
        }
        Debug.Log("There is no HeroInfo data or below 0");

        return null;
    }

    /// <summary>
    /// _level, _enchant가 있는 HeroInfo 사용, 한 강화수치 위로 계산
    /// </summary>
    /// <param name="hero">HeroInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatusAfterEnchant(HeroInfo hero, int levelplus)
    {
        int level = hero.level;
        // levelplus is added to the stored enchant and may be any amount. For example, enchant 5
        // with levelplus -2 previews enchant 3, while a result below 0 returns null.
        int enchant = hero.enchant + levelplus;

        if (hero != null && 0 <= enchant)
        {
            return HeroStatusGet(hero, level, enchant);
        }
        Debug.Log("There is no HeroInfo data or below 0");

        return null;
    }

    // 새로 착용할 장비로 계산
    public HeroUIConst.HeroStatus HeroStatusGetWithEquip(HeroInfo hero, int level, int enchant, HeroTableData tableData = null)
    {
        // A non-null tableData replaces the hero's own table for base stats, enchant rate and the
        // fetter list. Items are still read from the hero's equipped ids.
        return HeroStatusGet(hero, level, enchant, tableData);
    }

    public HeroUIConst.HeroStatus HeroStatusGetWithAwakeLevel(HeroInfo hero, int awakelevel, int level, int enchant, HeroTableData tableData = null)
    {
        // A non-zero awakelevel overrides the hero's stored awake level for this calculation only.
        return HeroStatusGet(hero, level, enchant, tableData, awakelevel);
    }

    /// <summary>
    /// HeroStatusGet3 - 영웅의 Plus와 배율들, FL계수, 강화 계산
    /// </summary>
    /// <param name="hero">HeroInfo 투입(1)</param>
    /// <param name="level">강화레벨을 넣기(2)</param>
    /// <param name="enchant">강화수치를 넣기(3)</param>
    /// <returns></returns>
    private HeroUIConst.HeroStatus HeroStatusGet(HeroInfo hero, int level, int enchant, HeroTableData tableData = null, 
     int awakelevel = 0)
    {
        // This is the shared path for HeroInfo heroes. It requires a non-null hero, level at least
        // 1 and enchant at least 0, and returns null otherwise.
        if (hero != null && 0 < level && 0 <= enchant)
        {
            HeroTableData heroTableData = hero.tableData;
            // A caller-supplied table wins over hero.tableData. This lets a preview use another
            // table's base stats without changing the hero.
            if (tableData != null)
            {
                heroTableData = tableData;
            }

            int reinforceWInt   = heroTableData.EnchantRate;
            int attack          = heroTableData.Attack;
            int defense         = heroTableData.Defence;
            int hp              = heroTableData.HP;

            // 전문화 공격력 추가량
            int specializeAddAttack = 0;
            int specializeAddDefense = 0;
            int specializeAddHp = 0;

            // 전문화 추가옵션(배율)
            int specializeAddAttackWInt = 0;
            int specializeAddDefenseWInt = 0;
            int specializeAddHpWInt = 0;

            // Index 0 is the weapon, 1 the armor and 2 the accessory. An id of 0 or less means an
            // empty slot and is skipped in the item loop.
            int[] itemID = new int[3];
            itemID[0] = hero.weapon_id;
            itemID[1] = hero.armor_id;
            itemID[2] = hero.accessory_id;

            /////// 꾸미기 추가옵션

            // 정공법
            int optionAttack        = 0;
            int optionDefense       = 0;
            int optionHp            = 0;

            // 배율 꾸미기
            int optionAttackPercent = 0;
            int optionDefensePercent    = 0;
            int optionHpWInt            = 0;


            int optionGuildAttack       = 0;
            int optionGuildDefense      = 0;
            int optionGuildHp           = 0;

            int attackGuildPercent      = 0;
            int defenceGuildPercent     = 0;
            int hpGuildPercent          = 0;
            // Unlike the HeroCharacter path, guild bonuses here depend only on the logged-in
            // account having a guild id other than "-1". There is no enemy or guild quest mode
            // distinction.
            if (!ClientSocket.Instance._loginResult.guildID.Equals("-1"))
            {
                // 길드스킬
                optionGuildAttack = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.ATTACK);
                optionGuildDefense = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.DEFENCE);
                optionGuildHp = GuildAltarUIManager.Instance.GetGuildSkillPlus((int)GuildSkillTable.SkillType.HP);

                attackGuildPercent = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.ATTACK);
                defenceGuildPercent = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.DEFENCE);
                hpGuildPercent = GuildAltarUIManager.Instance.GetGuildSkillRate((int)GuildSkillTable.SkillType.HP);
            }
            

            /////// 꾸미기 추가옵션 End

            /////// 영웅 전문화 옵션 추가.
            /// APPAMOUNT1 : 추가량, 배율
            /// APPAMOUNT2 : 전문화 추가량 배율
            if (hero.SpecializeData != null)
            {
                // The same slot mapping applies here: 0 is attack, 1 is defense, 2 is HP, with
                // AttAmount1 flat and AttAmount2 a rate.
                if (hero.SpecializeData[0] != null)
                {
                    specializeAddAttack         = hero.SpecializeData[0].AttAmount1;
                    specializeAddAttackWInt     = hero.SpecializeData[0].AttAmount2;
                }

                if (hero.SpecializeData[1] != null)
                {
                    specializeAddDefense        = hero.SpecializeData[1].AttAmount1;
                    specializeAddDefenseWInt    = hero.SpecializeData[1].AttAmount2;
                }

                if (hero.SpecializeData[2] != null)
                {
                    specializeAddHp             = hero.SpecializeData[2].AttAmount1;
                    specializeAddHpWInt         = hero.SpecializeData[2].AttAmount2;
                }
            }
            /////// 영웅 전문화 옵션 추가 End

            ItemInfo tempItem = null;
            ItemTableData tempItemTableData = null;
            // The active set id is read from HeroInven's record for this hero's uid, not from the
            // HeroInfo passed in.
            int selectSetItemID = HeroInven.Instance.InfoLists[hero.uid].SetItemID;

            /////// 영웅의 옵션 추가
            if (ItemInven.Instance != null)
            {
                // The item loop runs only when ItemInven exists. Without it, equipment, set and
                // gem bonuses are all zero.
                for (int i = 0; i < itemID.Length; i++)
                {
                    if (itemID[i] <= 0)
                        continue;

                    // Ids missing from the inventory dictionary contribute nothing, so equipment
                    // removed from the inventory drops out of the totals.
                    if (ItemInven.Instance.InfoLists.TryGetValue(itemID[i], out tempItem))
                    {
                        tempItemTableData = tempItem.tableData;
                        int enchantItem = tempItem.enchant;

                        /////// 장비착용 옵션 추가
						for( int j = 0; j < tempItem.optiontype.Length; j++ )
						{
                            if (tempItem.optiontype[j] == (int)OPTION_TYPE.ATTACK_PLUS)
							{
								optionAttack		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_PLUS, tempItem.optionvalue[j], enchantItem );
							}
							else if( tempItem.optiontype[j] == (int)OPTION_TYPE.ATTACK_RATE )
							{
								optionAttackPercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_RATE, tempItem.optionvalue[j], enchantItem );
							}
							else if( tempItem.optiontype[j] == (int)OPTION_TYPE.DEFENSE_PLUS)
							{
								optionDefense		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_PLUS, tempItem.optionvalue[j], enchantItem );
							}
							else if( tempItem.optiontype[j] == (int)OPTION_TYPE.DEFENSE_RATE )
							{
								optionDefensePercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_RATE, tempItem.optionvalue[j], enchantItem );
							}
							else if( tempItem.optiontype[j] == (int)OPTION_TYPE.MAX_HP_PLUS )
							{
								optionHp			+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_PLUS, tempItem.optionvalue[j], enchantItem );
							}
							else if( tempItem.optiontype[j] == (int)OPTION_TYPE.MAX_HP_RATE )
							{
								optionHpWInt		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_RATE, tempItem.optionvalue[j], enchantItem );
							}
						}

						// 세트 추가옵션.
                        if (selectSetItemID > 0 && tempItemTableData.SetID == selectSetItemID)
                        {
                            // Clearing the id limits the set bonus to the first matching equipped
                            // item.
                            selectSetItemID = 0;
                            for (int j = 0; j < tempItem.tableData.SetCount; j++)
                            {
                                if (tempItemTableData.SetOptionType[j] ==
                                    OptionTypeEnum.kATTACK_PLUS)
                                {
                                    optionAttack += tempItemTableData.SetOptionPoint[j];
                                }
                                else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kATTACK_RATE)
                                {
                                    optionAttackPercent += tempItemTableData.SetOptionPoint[j];
                                }
                                else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_PLUS)
                                {
                                    optionDefense += tempItemTableData.SetOptionPoint[j];
                                }
                                else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_RATE)
                                {
                                    optionDefensePercent += tempItemTableData.SetOptionPoint[j];
                                }
                                else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_PLUS)
                                {
                                    optionHp += tempItemTableData.SetOptionPoint[j];
                                }
                                else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_RATE)
                                {
                                    optionHpWInt += tempItemTableData.SetOptionPoint[j];
                                }
                            }
                        }

                        // 보석 슬롯 추가옵션
						for( int j = 0; j < tempItem.Slot.Length; ++j )
						{
							// Gem options are scaled by the host item's table with enchant 0, the
							// same as in the HeroCharacter path.
							if( tempItem.Slot[j] > 0 )
							{
								ItemTableData tempSlotItemTableData = ItemTable.GetProperty( tempItem.Slot[j] );
								for( int k = 0; k < tempSlotItemTableData.OptionType.Length; ++k )
								{
									if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_PLUS)
									{
										optionAttack		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
									}
									else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_RATE )
									{
										optionAttackPercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
									}
									else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_PLUS)
									{
										optionDefense		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
									}
									else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_RATE )
									{
										optionDefensePercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
									}
									else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_PLUS )
									{
										optionHp			+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
									}
									else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_RATE )
									{
										optionHpWInt		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
									}
								}
							}
						}
						/////// 장비착용 옵션 추가 끝
                    }
                }
            }


            /////// 영웅의 옵션 추가 끝

            /////// 전문화에 의한 옵션 추가

            optionAttackPercent += specializeAddAttackWInt;
            optionDefensePercent += specializeAddDefenseWInt;
            optionHpWInt += specializeAddHpWInt;

            // Guild rates are added after the equipment sums here. Because every source is an
            // integer sum, the result is the same as adding them earlier.
            optionAttackPercent += attackGuildPercent;
            optionDefensePercent += defenceGuildPercent;
            optionHpWInt += hpGuildPercent;
            /////// 전문화에 의한 옵션 추가 End

            /////// 인연 추가옵션
            int fetterAtkRate = 0;
            int fetterDefRate = 0;
            int fetterHpRate = 0;

            // This path always computes fetters from the hero table, unless the scenario tutorial
            // is playing, in which case fetters add nothing.
            if (ScenarioTutorialManager.Instance
                && ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
            {
                NativeDebug.LogError("tutorial dont have place hero data ");
            }
            else
            {

                FetterTableData fetterTableData = null;
                int fetterStepOrder = 0;
                for (int i = 0; i < heroTableData.Fetters.Length; i++)
                {
                    if (heroTableData.Fetters[i] != 0)
                    {
                        fetterTableData = FetterTable.GetProperty(heroTableData.Fetters[i]);
                        if (null == fetterTableData)
                        {
                            NativeDebug.LogError("the fettertabledata is null");
                        }
                        else
                        {
                            // The step index is the minimum active star minus 1. A step of 6 adds
                            // no fetter effect.
                            fetterStepOrder = HeroInven.Instance.GetActiveFetterMinStar(fetterTableData) - 1;
                            if (6 != fetterStepOrder)
                            {
                                switch (fetterTableData.FetterType)
                                {
                                    case FetterType.kAttack:
                                        fetterAtkRate += fetterTableData.FetterEffect[fetterStepOrder];
                                        break;
                                    case FetterType.kDefence:
                                        fetterDefRate += fetterTableData.FetterEffect[fetterStepOrder];
                                        break;
                                    case FetterType.kHp:
                                        fetterHpRate += fetterTableData.FetterEffect[fetterStepOrder];
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            optionAttackPercent += fetterAtkRate;
            optionDefensePercent += fetterDefRate;
            optionHpWInt += fetterHpRate;

            /////// 인연 추가옵션 End

            if (awakelevel == 0)
            {
                // An argument of 0 falls back to the hero's own AwakeLevel, so passing 0 cannot
                // force an unawakened preview for an awakened hero.
                awakelevel = hero.AwakeLevel;
            }

            int awakeattack = 0;
            int awakedefence = 0;
            int awakehp = 0;
            int awakeall = 0;

            // Awake level 0 leaves all awakening bonuses at 0. Otherwise the table row supplies
            // flat amounts for attack, HP and defense, plus one shared rate, AttAmount.
            if (awakelevel != 0)
            {
                HeroAwakenTableData herotabledata = HeroAwakenTable.GetPropertyFromAwakeLevel(awakelevel);
                awakeattack     = herotabledata.AttAmountA;
                awakehp         = herotabledata.AttAmountH;
                awakedefence    = herotabledata.AttAmountD;
                awakeall        = herotabledata.AttAmount;
            }

            // The shared awakening rate is added equally to all three rate totals. For example,
            // AttAmount 300 adds 3% to each stat's multiplier.
            optionAttackPercent += awakeall;
            optionDefensePercent += awakeall;
            optionHpWInt += awakeall;

			int FL_Coefficient = GlobalTable.GetNote( "Level_Coefficient" );
            HeroUIConst.HeroStatus heroStatus = new HeroUIConst.HeroStatus();
            // Same formula as the HeroCharacter path, plus the flat awakening amounts. UserInfo's
            // account points are always added here, with no friend or enemy branch.
            heroStatus.attack    = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f))
            * (1 + optionAttackPercent / 10000f)+ optionAttack + UserInfo.Instance.UserInfoData.attackPoint + specializeAddAttack
            + optionGuildAttack + awakeattack;

            heroStatus.defense   = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f))
            * (1 + optionDefensePercent / 10000f) + optionDefense + UserInfo.Instance.UserInfoData.defencePoint + specializeAddDefense
            + optionGuildDefense + awakedefence;

            heroStatus.hp        = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f))
            * (1 + optionHpWInt / 10000f) + optionHp + UserInfo.Instance.UserInfoData.hp +specializeAddHp
            + optionGuildHp + awakehp;
            
            return heroStatus;
        }
        else
            Debug.Log("There is no HeroInfo data");

        return null;
    }


    /// <summary>
    /// HeroStatusGet3 - 영웅의 Plus와 배율들, FL계수, 강화 계산(for Display ExceptionRate Worings)
    /// </summary>
    /// <param name="hero">HeroInfo 투입(1)</param>
    /// <param name="level">강화레벨을 넣기(2)</param>
    /// <param name="enchant">강화수치를 넣기(3)</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus HeroStatusGet(HeroTableData hero, int level, int enchant, int awake = 0)
    {
        // Works from table data alone: no items, guild, specialization or fetters. Awakening
        // becomes a multiplier inside the floored base instead of a rate applied afterwards.
        if (hero != null && 0 < level && 0 <= enchant)
        {
            int reinforceWInt               = hero.EnchantRate;
            // The awaken table is read even when awake is 0. The rate is then multiplied by awake,
            // so awake 0 gives a factor of 1.
            HeroAwakenTableData herotabledata   = HeroAwakenTable.GetPropertyFromAwakeLevel(awake);
            int awakerate                       = herotabledata.AttAmount;

            int attack = hero.Attack;
            int defense = hero.Defence;
            int hp = hero.HP;

            // The base stats and the results are written to the Unity log on every call.
            Debug.Log("attack = " + attack);
            Debug.Log("defense = " + defense);
            Debug.Log("hp = " + hp);

            HeroUIConst.HeroStatus heroStatus = new HeroUIConst.HeroStatus();

			int FL_Coefficient = GlobalTable.GetNote( "Level_Coefficient" );
            // For example, awake 2 with awakerate 500 gives a factor of 1 + 2*500/10000 = 1.1,
            // applied together with the level and enchant factors before flooring.
            heroStatus.attack    = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f) * (1 + awake * awakerate / 10000f));
            heroStatus.defense   = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f) * (1 + awake * awakerate / 10000f));
            heroStatus.hp        = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f) * (1 + awake * awakerate / 10000f));

            Debug.Log(" status.attack = " + heroStatus.attack);
            Debug.Log(" status.defense = " + heroStatus.defense);
            Debug.Log(" status.hp = " + heroStatus.hp);
            return heroStatus;
        }
        else
            Debug.Log("There is no HeroInfo data");

        return null;
    }

    /// <summary>
    /// HeroStatusGet3 - 영웅의 Plus와 배율들, FL계수, 강화 계산(for Display ExceptionRate Worings)
    /// </summary>
    /// <param name="hero">HeroInfo 투입(1)</param>
    /// <param name="level">강화레벨을 넣기(2)</param>
    /// <param name="enchant">강화수치를 넣기(3)</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus DisplayHeroStatusGet(HeroTableData hero, int level, int enchant, int awake = 0)
    {
        // Same table-only calculation as the HeroTableData overload of HeroStatusGet, but with no
        // enchant factor. The result depends only on level and awakening.
        if (hero != null && 0 < level && 0 <= enchant)
        {
            HeroAwakenTableData herotabledata   = HeroAwakenTable.GetPropertyFromAwakeLevel(awake);
            int awakerate                       = herotabledata.AttAmount;
            int attack                          = hero.Attack;
            int defense                         = hero.Defence;
            int hp                              = hero.HP;

            HeroUIConst.HeroStatus heroStatus = new HeroUIConst.HeroStatus();
			int FL_Coefficient = GlobalTable.GetNote( "Level_Coefficient" );
            // Example: attack 10000, level 20, coefficient 500 and awake 0 give 100 * 2.0 * 1 =
            // 200.
            heroStatus.attack    = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + awake * awakerate / 10000f));
            heroStatus.defense   = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + awake * awakerate / 10000f));
            heroStatus.hp        = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + awake * awakerate / 10000f));

            return heroStatus;
        }
        else
            Debug.Log("There is no HeroInfo data");

        return null;
    }

    /// <summary>
    /// Someone HeroInfo StatusInfo
    /// </summary>
    /// <param name="hero">SomeoneInfo Class</param>
    /// <returns></returns>
    public HeroUIConst.HeroStatus SomeoneHeroStatus(SomeoneInfo hero, HeroTableData heroData)
    {
        // Delegates with the record's own level and enchant. Base stats come from the heroData
        // argument, not from the SomeoneInfo.
        int level = hero.level;
        int enchant = hero.enchant;

        if (hero != null)
        {
            return SomeoneHeroStatusGet(hero, level, enchant, heroData);
        }
        Debug.Log("There is no HeroInfo data");

        return null;
    }

    /// <summary>
    /// Someone HeroStatusGet - 영웅의 Plus와 배율들, FL계수, 강화 계산
    /// </summary>
    /// <param name="hero">SomeoneInfo 투입(1)</param>
    /// <param name="level">강화레벨을 넣기(2)</param>
    /// <param name="enchant">강화수치를 넣기(3)</param>
    /// <returns></returns>
    private HeroUIConst.HeroStatus SomeoneHeroStatusGet(SomeoneInfo hero, int level, int enchant, 
     HeroTableData heroData)
    {
        // heroData supplies the base stats and EnchantRate, so callers must pass a non-null table
        // row. The level and enchant rules match the other paths.
        if (hero != null && 0 < level && 0 <= enchant)
        {
            int reinforceWInt = heroData.EnchantRate;

            int attack = heroData.Attack;
            int defense = heroData.Defence;
            int hp = heroData.HP;

            // 전문화 추가량
            int specializeAddAttack = 0;
            int specializeAddDefense = 0;
            int specializeAddHp = 0;

            // 전문화 배율
            int specializeAddAttackWInt = 0;
            int specializeAddDefenseWInt = 0;
            int specializeAddHpWInt = 0;

            // Another player's equipment is held as ItemInfo objects on the record rather than as
            // ids, so no inventory lookup is needed.
            ItemInfo[] itemInfo = new ItemInfo[3];
            itemInfo[0] = hero.weaponInfo;
            itemInfo[1] = hero.armorInfo;
            itemInfo[2] = hero.accessoryInfo;

            /////// 꾸미기 추가옵션

            // 정공법
            int optionAttack = 0;
            int optionDefense = 0;
            int optionHp = 0;

            // 배율 꾸미기
            int optionAttackPercent = 0;
            int optionDefensePercent = 0;
            int optionHpWInt = 0;

            // 영웅 전문화 옵션 추가.
            /// APPAMOUNT1 : 추가량, 배율
            /// APPAMOUNT2 : 전문화 추가량 배율
            if (hero.SpecializeData != null)
            {
                if (hero.SpecializeData[0] != null)
                {
                    specializeAddAttack = hero.SpecializeData[0].AttAmount1;
                    specializeAddAttackWInt = hero.SpecializeData[0].AttAmount2;
                }

                if (hero.SpecializeData[1] != null)
                {
                    specializeAddDefense = hero.SpecializeData[1].AttAmount1;
                    specializeAddDefenseWInt = hero.SpecializeData[1].AttAmount2;
                }

                if (hero.SpecializeData[2] != null)
                {
                    specializeAddHp = hero.SpecializeData[2].AttAmount1;
                    specializeAddHpWInt = hero.SpecializeData[2].AttAmount2;
                }
            }
            // 영웅 전문화 옵션 추가 End

            ItemTableData tempItemTableData = null;
			int tempItemOptionValue			= -1;
			int tempItemOptionType			= -1;
			int tempItemOptionEnchant		= 0;
            // The set id comes from ItemInven's helper for this record rather than from HeroInven.
            int selectSetItemID = ItemInven.Instance.GetSomeOneHeroSetItemID(hero);

            // SomeOne(아레나) 
            /////// 영웅의 옵션 추가
            if (ItemInven.Instance != null)
            {
                for (int i = 0; i < itemInfo.Length; i++)
                {
                    // A missing item, or one with no option types, is skipped entirely, so its set
                    // bonus and gems are skipped too.
                    if (itemInfo[i] == null || itemInfo[i].optiontype == null) continue;

                    tempItemTableData = itemInfo[i].tableData;
					tempItemOptionEnchant = itemInfo[i].enchant;

                    if (itemInfo[i].optiontype == null)
                        continue;

                    // 강화된 장비의 능력치를 가져온다.
					for( int j = 0; j < itemInfo[i].optiontype.Length; j++ )
					{
						// The value and type for option j are copied into locals. The item's
						// enchant is passed to GetOptionPointWithType, matching the other paths.
						tempItemOptionValue	= itemInfo[i].optionvalue[j];
						tempItemOptionType	= itemInfo[i].optiontype[j];
						
						if( tempItemOptionType == (int)OPTION_TYPE.ATTACK_PLUS )							
						{
                            optionAttack						+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_PLUS, tempItemOptionValue, tempItemOptionEnchant );
						}
						else if(tempItemOptionType == (int)OPTION_TYPE.ATTACK_RATE )
						{
							optionAttackPercent				+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_RATE, tempItemOptionValue, tempItemOptionEnchant );
						}
						else if(tempItemOptionType == (int)OPTION_TYPE.DEFENSE_PLUS)
						{
							optionDefense						+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_PLUS, tempItemOptionValue, tempItemOptionEnchant );
						}
						else if(tempItemOptionType == (int)OPTION_TYPE.DEFENSE_RATE )
						{
							optionDefensePercent				+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_RATE, tempItemOptionValue, tempItemOptionEnchant );
						}
						else if(tempItemOptionType == (int)OPTION_TYPE.MAX_HP_PLUS )
						{
							optionHp							+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_PLUS, tempItemOptionValue, tempItemOptionEnchant );
						}
						else if(tempItemOptionType == (int)OPTION_TYPE.MAX_HP_RATE )
						{
							optionHpWInt						+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_RATE, tempItemOptionValue, tempItemOptionEnchant );
						}
					}

					// As in the other paths, only the first item matching the set id adds the set
					// bonus.
					if (selectSetItemID > 0 && tempItemTableData.SetID == selectSetItemID)
					{
						selectSetItemID = 0;
						for (int j = 0; j < itemInfo[i].tableData.SetCount; j++)
						{
							if (tempItemTableData.SetOptionType[j] ==
								OptionTypeEnum.kATTACK_PLUS)
							{
								optionAttack += tempItemTableData.SetOptionPoint[j];
							}
							else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kATTACK_RATE)
							{
								optionAttackPercent += tempItemTableData.SetOptionPoint[j];
							}
							else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_PLUS)
							{
								optionDefense += tempItemTableData.SetOptionPoint[j];
							}
							else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kDEFENCE_RATE)
							{
								optionDefensePercent += tempItemTableData.SetOptionPoint[j];
							}
							else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_PLUS)
							{
								optionHp += tempItemTableData.SetOptionPoint[j];
							}
							else if (tempItemTableData.SetOptionType[j] == OptionTypeEnum.kMAX_HP_RATE)
							{
								optionHpWInt += tempItemTableData.SetOptionPoint[j];
							}
						}
					}

                    // 보석 슬롯 추가옵션
					for( int j = 0; j < itemInfo[i].Slot.Length; ++j )
					{
						// Each positive slot id is looked up in ItemTable, and its options are
						// converted with enchant 0 via the host item's table.
						if( itemInfo[i].Slot[j] > 0 )
						{
							ItemTableData tempSlotItemTableData = ItemTable.GetProperty( itemInfo[i].Slot[j] );
							for( int k = 0; k < tempSlotItemTableData.OptionType.Length; ++k )
							{
								if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_PLUS)
								{
									optionAttack		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
								}
								else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kATTACK_RATE )
								{
									optionAttackPercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kATTACK_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
								}
								else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_PLUS)
								{
									optionDefense		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
								}
								else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kDEFENCE_RATE )
								{
									optionDefensePercent	+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kDEFENCE_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
								}
								else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_PLUS )
								{
									optionHp			+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_PLUS, tempSlotItemTableData.OptionPoint[k], 0 );
								}
								else if( tempSlotItemTableData.OptionType[k] == OptionTypeEnum.kMAX_HP_RATE )
								{
									optionHpWInt		+= tempItemTableData.GetOptionPointWithType( OptionTypeEnum.kMAX_HP_RATE, tempSlotItemTableData.OptionPoint[k], 0 );
								}
							}
						}
					}
				}
			}

            // 각성 옵션
            int awakeattack = 0;
            int awakedefence = 0;
            int awakehp = 0;
            int awakeall = 0;

            // The awake level always comes from the record itself; this path has no override
            // argument.
            if (hero.AwakeLevel != 0)
            {
                HeroAwakenTableData herotabledata = HeroAwakenTable.GetPropertyFromAwakeLevel(hero.AwakeLevel);
                awakeattack     = herotabledata.AttAmountA;
                awakehp         = herotabledata.AttAmountH;
                awakedefence    = herotabledata.AttAmountD;
                awakeall        = herotabledata.AttAmount;
            }

            // 길드스킬
            int optionGuildAttack       = 0;
            int optionGuildDefense      = 0;
            int optionGuildHp           = 0;

            int attackGuildPercent      = 0;
            int defenceGuildPercent     = 0;
            int hpGuildPercent          = 0;

            // Guild levels are read from SomeoneUI.Instance._prSomeoneHero, not from the hero
            // argument. SomeoneUI must therefore already hold the record being viewed.
            optionGuildAttack       = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(SomeoneUI.Instance._prSomeoneHero.GuildAttackLevel);
            optionGuildDefense      = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(SomeoneUI.Instance._prSomeoneHero.GuildDefenceLevel);
            optionGuildHp           = GuildAltarUIManager.Instance.GetGuildSkillPlusByID(SomeoneUI.Instance._prSomeoneHero.GuildHpLevel);

            attackGuildPercent      = GuildAltarUIManager.Instance.GetGuildSkillRateByID(SomeoneUI.Instance._prSomeoneHero.GuildAttackLevel);
            defenceGuildPercent     = GuildAltarUIManager.Instance.GetGuildSkillRateByID(SomeoneUI.Instance._prSomeoneHero.GuildDefenceLevel);
            hpGuildPercent          = GuildAltarUIManager.Instance.GetGuildSkillRateByID(SomeoneUI.Instance._prSomeoneHero.GuildHpLevel);

            // 인연 추가옵션
            optionAttackPercent += hero.FetterAtkRate;
            optionDefensePercent += hero.FetterDefRate;
            optionHpWInt += hero.FetterHpRate;

            // Specialization, awakening and guild rates are merged in one step here. The resulting
            // rate totals match the structure of the other paths.
            optionAttackPercent += specializeAddAttackWInt + awakeall + attackGuildPercent;
            optionDefensePercent += specializeAddDefenseWInt + awakeall + defenceGuildPercent;
            optionHpWInt += specializeAddHpWInt + awakeall + hpGuildPercent;

			int FL_Coefficient = GlobalTable.GetNote( "Level_Coefficient" );
            HeroUIConst.HeroStatus heroStatus = new HeroUIConst.HeroStatus();
            // Flat extra points come from SomeoneUI's current record, alongside the options,
            // specialization, awakening and guild flat amounts.
            heroStatus.attack = Mathf.Floor(attack / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f)) 
                * (1 + optionAttackPercent / 10000f) + optionAttack + SomeoneUI.Instance._prSomeoneHero.attackPoint + specializeAddAttack
                + awakeattack + optionGuildAttack;
            heroStatus.defense = Mathf.Floor(defense / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f)) 
                * (1 + optionDefensePercent / 10000f) + optionDefense + SomeoneUI.Instance._prSomeoneHero.defencePoint + specializeAddDefense
                + awakedefence + optionGuildDefense;
            heroStatus.hp = Mathf.Floor(hp / 100f * (1 + level * FL_Coefficient / 10000f) * (1 + enchant * reinforceWInt / 10000f)) 
                * (1 + optionHpWInt / 10000f) + optionHp + SomeoneUI.Instance._prSomeoneHero.hp + specializeAddHp
                + awakehp + optionGuildHp;

            return heroStatus;
        }
        else
            Debug.Log("There is no HeroInfo data");

        return null;
    }

    /// <summary>
    /// Combat power is a weighted sum of attack, defense and HP, multiplied by skill, attribute and
    /// gem factors. A null hero, or a hero whose stats cannot be computed, gives 0.
    /// </summary>
    public int GetHeroFightRatio(HeroInfo _aHero)
    {
        if (_aHero == null) return 0;
        // All weights are Note values from the global table, read again on every call. The
        // multiplier weights are in 1/10000 units.
        int AttackGrade = Table<GlobalTableData>.GetProperty("CombatCapability_Attack").Note;
        int DefenseGrade = Table<GlobalTableData>.GetProperty("CombatCapability_Defense").Note;
        int HPGrade = Table<GlobalTableData>.GetProperty("CombatCapability_HP").Note;
        int SkillCountGrade = Table<GlobalTableData>.GetProperty("CombatCapability_SkillGrade_Count").Note;
        int AttributeGrade = Table<GlobalTableData>.GetProperty("CombatCapability_AttributeGrade").Note;
        int SlotGrade = Table<GlobalTableData>.GetProperty("CombatCapability_GemGrade").Note;

        float heroPower = 0;
        // Uses the hero's current level and enchant through the HeroInfo overload of HeroStatus.
        HeroUIConst.HeroStatus heroStatus = Instance.HeroStatus(_aHero);
        if (heroStatus == null)
            return 0;

        // Example: attack 320, defense 150 and HP 2000 with weights 10, 8 and 1 give 3200 + 1200 +
        // 2000 = 6400.
        heroPower = heroStatus.attack * AttackGrade + heroStatus.defense * DefenseGrade + heroStatus.hp * HPGrade;

        // 스킬에 의한 Power 산정.
        int skillCountRate = 0;
        // Each table skill adds its learned level plus 1. A skill missing from skill_list counts
        // as 1, because TryGetValue leaves 0. For example, levels 2, missing and 4 sum to 3 + 1 +
        // 5 = 9.
        for (int i = 0; i < _aHero.tableData.SkillCount; i++)
        {
            int skillLv = 0;
            _aHero.skill_list.TryGetValue(_aHero.tableData.SkillID[i], out skillLv);
            skillLv++;
            skillCountRate += skillLv;
        }

        // With skill sum 9 and SkillCountGrade 100, the power is multiplied by 1 + 900/10000 =
        // 1.09.
        heroPower = heroPower * (1 + (skillCountRate * SkillCountGrade / 10000f));

        // 속성에 의한 전투력 산정
        ItemTableData attribute = ItemTable.GetProperty(_aHero.attribute_id);
        // The attribute item's Grade scales power only when attribute_id resolves to a table row.
        if (attribute != null)
        {
            heroPower = heroPower *
                        (1 + (attribute.Grade * AttributeGrade / 10000f));
        }

        // 보석에 의한 전투력 산정.
        int slotRatio = 0;
        // Gem grades from all three equipped items accumulate into one total before a single
        // multiplier is applied.
        AddSlotGrades(ItemInven.Instance.GetItemInfo(_aHero.weapon_id), ref slotRatio);
        AddSlotGrades(ItemInven.Instance.GetItemInfo(_aHero.armor_id), ref slotRatio);
        AddSlotGrades(ItemInven.Instance.GetItemInfo(_aHero.accessory_id), ref slotRatio);

        heroPower = heroPower * (1 + (slotRatio * SlotGrade / 10000f));

        // The cast truncates the fractional part toward zero.
        return (int)heroPower;
    }
    /// <summary>
    /// Adds the Grade of every gem in the item's positive slots into slotRatio. A null item, or a
    /// gem id with no table row, adds nothing, and the ref lets repeated calls keep summing.
    /// </summary>
    private void AddSlotGrades(ItemInfo item, ref int slotRatio)
    {
        ItemTableData slotItem = null;
        if (item == null)
            return;

        for (int i = 0; i < item.Slot.Length; i++)
        {
            if (item.Slot[i] > 0)
            {
                slotItem = ItemTable.GetProperty(item.Slot[i]);
                if (slotItem != null)
                {
                    slotRatio += slotItem.Grade;
                }
            }

        }
    }
    /// <summary>
    /// Finds the first table row whose range contains fight, with the lower limit inclusive and the
    /// top limit exclusive. The result uses integer division. Example: lower 1000, fight 1550,
    /// coefficient1 50 and coefficient2 110 give 550/50 + 110 - 100 = 21. Negative power, or power
    /// that falls in no row, returns 0.
    /// </summary>
    public int GetHeroFightRatioPlus(int fight)
    {
        OutputPromoteTableData prTableData = Array.Find<OutputPromoteTableData>(Table<OutputPromoteTableData>.DataList, delegate(OutputPromoteTableData rhs)
                                                                                {
                                                                                    return
                                                                                        rhs.PowerLowerLimit <= fight &&
                                                                                        rhs.PowerTopLimit > fight;
                                                                                });

        if (fight >= 0 && prTableData != null)
            return ((fight - prTableData.PowerLowerLimit) / prTableData.AdditionCoefficient1) +
                   prTableData.AdditionCoefficient2 - 100;
        // 소숫점 가능했던걸 정수로 요구기간에 제한 하므로 어쩔 수 없이 int형으로 변환.
        else
            return 0;
    }
    /// <summary>
    /// Computes combat power for another player's hero using the same weights and multipliers as
    /// GetHeroFightRatio. It also writes fetter rates onto the passed record as a side effect.
    /// </summary>
    public int GetSomeHeroFightRatio(SomeoneInfo _aHero)
    {
        if (_aHero == null) return 0;
        int AttackGrade         = Table<GlobalTableData>.GetProperty("CombatCapability_Attack").Note;
        int DefenseGrade        = Table<GlobalTableData>.GetProperty("CombatCapability_Defense").Note;
        int HPGrade             = Table<GlobalTableData>.GetProperty("CombatCapability_HP").Note;
        int SkillCountGrade     = Table<GlobalTableData>.GetProperty("CombatCapability_SkillGrade_Count").Note;
        int AttributeGrade      = Table<GlobalTableData>.GetProperty("CombatCapability_AttributeGrade").Note;
        int SlotGrade           = Table<GlobalTableData>.GetProperty("CombatCapability_GemGrade").Note;

        float heroPower = 0;

        // 인연 계산
        HeroTableData heroData = HeroTable.GetProperty(_aHero.hero_table_id);
        // The fetter rates come from SomeoneUI's full data for that player. Indices 0, 1 and 2 are
        // stored as the attack, defense and HP rates that SomeoneHeroStatusGet later reads.
        int[] fetterRate = HeroInven.Instance.GetOtherHeroFetterRate(heroData, SomeoneUI.Instance.AllData);
        _aHero.FetterAtkRate = fetterRate[0];
        _aHero.FetterDefRate = fetterRate[1];
        _aHero.FetterHpRate = fetterRate[2];
        // 인연 계산 End

        HeroUIConst.HeroStatus heroStatus = Instance.SomeoneHeroStatus(_aHero, heroData);
        if (heroStatus == null)
            return 0;

        // The weighted stat sum is computed the same way as for the player's own heroes.
        heroPower = heroStatus.attack * AttackGrade + heroStatus.defense * DefenseGrade + heroStatus.hp * HPGrade;

        // 스킬에 의한 Power 산정.
        int skillCountRate = 0;
        for (int i = 0; i < heroData.SkillCount; i++)
        {
            int skillLv = 0;
            // Skills are counted from the table row found by hero_table_id, using the record's
            // skill levels plus 1 each.
            _aHero.skill_list.TryGetValue(heroData.SkillID[i], out skillLv);
            skillLv++;
            skillCountRate += skillLv;
        }
        heroPower = heroPower * (1 + (skillCountRate * SkillCountGrade / 10000f));

        // 속성에 의한 전투력 산정
        if (_aHero.attributeInfo != null)
        {
            // The attribute grade comes from the record's attributeInfo object rather than from an
            // ItemTable lookup by id.
            heroPower = heroPower *
                        (1 + (_aHero.attributeInfo.tableData.Grade * AttributeGrade / 10000f));
        }

        // 보석에 의한 전투력 산정.
        int slotRatio = 0;
        // Gems are read from the item objects stored on the record, summed through AddSlotGrades.
        AddSlotGrades(_aHero.weaponInfo, ref slotRatio);
        AddSlotGrades(_aHero.armorInfo, ref slotRatio);
        AddSlotGrades(_aHero.accessoryInfo, ref slotRatio);

        heroPower = heroPower * (1 + (slotRatio * SlotGrade / 10000f));

        return (int)heroPower;
    }
}
