/*
 * Collects constants for the activity UI: the ActivityType enum with explicit values 0 to 17 and
 * None as -1, three reward-state names, one sprite name per activity type, and the TabSpriteName
 * table built from them.
 */
using UnityEngine;

public class ActivityUIConst
{
    /// <summary>
    /// The explicit values matter, because Recv_Activity_Info compares
    /// ActivityRewardTableData.ActivityType against these members and TabSpriteName positions
    /// follow the same numbers.
    /// </summary>
    public enum ActivityType
    {
        FirstRecharge = 0,
        FreshMan = 1,
        WeeklyCard = 2,
        CumulativeRecharge = 3,
        VipReward = 4,
        GrowthFund = 5,
        ActiveReward = 6,
        RechargeRebate = 7,
        GetKey = 8,
        LevelReward = 9,
        VipSignReward = 10,
        FightLabel = 11,
        EveryDayRecharge = 12,
        RechargeGift = 13,
        YearlyCard = 14,
        VipBag = 15,
        ConsumeRecharge = 16,
        LongCumulativeRecharge = 17,

        None = -1,
    }

    public const string GAINED_REWARD_NAME = "cGainedReward";
    public const string CAN_GAIN_REWARD_NAME = "aGainReward";
    public const string NOT_GAIN_REWARD_NAME = "bNotGainReward";

    public const string FIRST_RECHARGE_SPRITE_NAME = "icon_menu";
    public const string FRESH_MAN_SPRITE_NAME = "icon_menu_event";
    public const string WEEKLY_CARD_SPRITE_NAME = "window_icon_ticket";
    public const string YEARLY_CARD_SPRITE_NAME = "shop_score";
    public const string RECHARGE_REBATE_SPRITE_NAME = "icon_menu_coupon";
    public const string VIP_REWARD_SPRITE_NAME = "icon_hero";
    public const string GROWTH_FUND_SPRITE_NAME = "";
    public const string ACTIVE_REWARD_SPRITE_NAME = "";
    public const string CUMULATIVE_RECHARGE_SPRITE_NAME = "icon_saodang";
    public const string GET_KEY_SPRITE_NAME = "item_key_05";
    public const string GRADE_SPRITE_NAME = "icon_crown_small";
    public const string VIP_SPRITE_NAME = "icon_menu_vip";
    public const string FIGHT_SPRITE_NAME = "icon_exp";
    public const string VIPBAG_SPRITE_NAME = "window_icon_giftbox";
    public const string CONSUME_RECHARGE_SPRITE_NAME = "icon_saodang";
    public const string LONGCUMULATIVE_RECHARGE_SPRITE_NAME = "";
    
    /// <summary>
    /// Indexed by ActivityType value, with 18 entries for 0 to 17. Positions 5 (GrowthFund), 6
    /// (ActiveReward) and 17 (LongCumulativeRecharge) are empty, and 12 and 13 reuse the weekly
    /// card sprite. None (-1) has no entry, and a new enum member needs a matching entry at the
    /// same position.
    /// </summary>
    public static string[] TabSpriteName =
    {
        FIRST_RECHARGE_SPRITE_NAME,
        FRESH_MAN_SPRITE_NAME,
        WEEKLY_CARD_SPRITE_NAME,
        CUMULATIVE_RECHARGE_SPRITE_NAME,
        VIP_REWARD_SPRITE_NAME,
        string.Empty,
        string.Empty,
        RECHARGE_REBATE_SPRITE_NAME,
        GET_KEY_SPRITE_NAME,
        GRADE_SPRITE_NAME,
        VIP_SPRITE_NAME,
        FIGHT_SPRITE_NAME,
        WEEKLY_CARD_SPRITE_NAME,
        WEEKLY_CARD_SPRITE_NAME,
        YEARLY_CARD_SPRITE_NAME,
        VIPBAG_SPRITE_NAME,
        CONSUME_RECHARGE_SPRITE_NAME,
        string.Empty,
    };
}
