/// <summary>
/// Adventure clear result codes, numbered 0 for success through 5.
/// </summary>
public enum AdvClearResult
{
	kAdvClearSuccess = 0,
	kAdvClearFail = 1,
	kAdvClearInvalidSession = 2,
	kAdvClearMax = 3,
	kAdvClearServerError = 4,
	kInvalidMessage = 5,
}
