/// <summary>
/// The three response codes run from 0 to 2, and the default value is kSuccess.
/// </summary>
public enum PAUserResponeResult
{
	kSuccess,
	kWaitTime,
	kNotEnoughGem
}
