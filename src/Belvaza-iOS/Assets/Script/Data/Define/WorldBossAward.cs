/// <summary>
/// DamageAward is 0 and KillAward is 1, while MaxAward is 2, which equals the count of members
/// before it.
/// </summary>
public enum WorldBossAward
{
	DamageAward,
	KillAward,
	MaxAward,
}
