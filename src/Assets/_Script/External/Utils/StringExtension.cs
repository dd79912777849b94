public static class StringExtension
{
	/// <summary>
	/// string.Format on the string itself.
	/// </summary>
	public static string F(this string format, params object[] args)
	{
		return string.Format(format, args);
	}
}
