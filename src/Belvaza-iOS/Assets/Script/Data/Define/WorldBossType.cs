/// <summary>
/// The values are 0, 1 and 2, and Common at zero is the default.
/// </summary>
public enum WorldBossType
{
  Common  = 0,
  Elite   = 1,
	Unknow = 2,
}
