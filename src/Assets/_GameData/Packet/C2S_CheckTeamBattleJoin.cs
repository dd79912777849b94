/// <summary>
/// Fieldless request body; only the packet type distinguishes it on the wire.
/// </summary>
public class C2S_CheckTeamBattleJoin
{
};
