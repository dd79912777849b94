/// <summary>
/// The effect that points at the monsters: how many times it has shown in this battle.
/// </summary>
public static class MonsterDirectionEffect
{
	public static int ShowCount;
}
