/// <summary>
/// The option codes an item's optiontype holds: the same codes as OptionTypeEnum's.
/// </summary>
public static class OPTION_TYPE
{
    /// <summary>
    /// Being const aliases of OptionTypeEnum members, these compare equal to them and can serve as
    /// switch case labels.
    /// </summary>
    public const OptionTypeEnum ATTACK_PLUS = OptionTypeEnum.kATTACK_PLUS;
    public const OptionTypeEnum ATTACK_RATE = OptionTypeEnum.kATTACK_RATE;
    public const OptionTypeEnum DEFENSE_PLUS = OptionTypeEnum.kDEFENCE_PLUS;
    public const OptionTypeEnum DEFENSE_RATE = OptionTypeEnum.kDEFENCE_RATE;
    public const OptionTypeEnum MAX_HP_PLUS = OptionTypeEnum.kMAX_HP_PLUS;
    public const OptionTypeEnum MAX_HP_RATE = OptionTypeEnum.kMAX_HP_RATE;
}
