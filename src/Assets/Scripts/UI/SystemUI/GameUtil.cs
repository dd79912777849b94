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

	/// <summary>The day of the week today, as the server counts it (UTC).</summary>
	public static DayOfWeek GetDayOfWeek()
	{
		return DateTime.UtcNow.DayOfWeek;
	}

	/// <summary>
	/// A count of seconds as hours, minutes and seconds: "01:02:03".
	/// </summary>
	public static string GetTimeString(int seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
	}
}
