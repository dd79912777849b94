/// <summary>
/// Knight duel HP-up request; the body carries no values at all.
/// </summary>
public class C2S_KnightDuel_HpUp
{
};
