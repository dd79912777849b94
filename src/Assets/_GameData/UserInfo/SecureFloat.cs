/// <summary>
/// A float kept masked in memory, as SecureInt keeps an int.
/// </summary>
public class SecureFloat
{
	readonly SecureInt _bits = new SecureInt();

	public static implicit operator SecureFloat(float value)
	{
		SecureFloat ret = new SecureFloat();
		ret._bits.Set(System.BitConverter.SingleToInt32Bits(value));
		return ret;
	}
}
