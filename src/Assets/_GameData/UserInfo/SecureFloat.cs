/// <summary>
/// A float kept masked in memory, as SecureInt keeps an int. Only set here (HeroCharacter's recover
/// time) and never read back, so it keeps nothing.
/// </summary>
public class SecureFloat
{
	public static implicit operator SecureFloat(float value)
	{
		// Each assignment makes a new, separate object; no state is shared.
		return new SecureFloat();
	}
}
