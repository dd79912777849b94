/// <summary>
/// Reply type for the town battle join check, carrying no fields.
/// </summary>
public class S2C_CheckTownBattleJoin
{
};
