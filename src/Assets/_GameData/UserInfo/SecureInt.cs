/// <summary>
/// An int kept masked in memory, so that a memory scanner does not find the value.
/// </summary>
public class SecureInt
{
	static readonly int kMask = new System.Random().Next();
	int _masked = kMask;

	public int Get()
	{
		return _masked ^ kMask;
	}

	public void Set(int value)
	{
		_masked = value ^ kMask;
	}

	public static explicit operator int(SecureInt value)
	{
		return value.Get();
	}

	public static implicit operator SecureInt(int value)
	{
		SecureInt ret = new SecureInt();
		ret.Set(value);
		return ret;
	}
}
