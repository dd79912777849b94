using System;

public class GameUtil
{
	/// <summary>
	/// The time now, in seconds since 1970 (UTC), as the server counts it.
	/// </summary>
	public static long GetServerTimeToSeconds()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}
}
