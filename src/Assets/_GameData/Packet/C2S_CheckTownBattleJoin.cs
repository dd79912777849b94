/// <summary>
/// Carries nothing; serialized, it becomes an empty document behind its packet type.
/// </summary>
public class C2S_CheckTownBattleJoin
{
};
