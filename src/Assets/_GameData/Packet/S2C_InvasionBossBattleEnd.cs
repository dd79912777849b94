/// <summary>
/// Invasion boss battle-end reply with no fields to read.
/// </summary>
public class S2C_InvasionBossBattleEnd
{
};
