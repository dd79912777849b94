/*
 * Reads an int or string field from LitJson data, returning the caller's default when the data is
 * null, lacks the key, or holds null there.
 */
using LitJson;

public class JSONUtil
{
	public static int GetIntValue(JsonData data, string key, int defaultValue)
	{
		if (data == null || !data.Keys.Contains(key) || data[key] == null)
		{
			return defaultValue;
		}
		return (int)data[key];
	}

	public static string GetStringValue(JsonData data, string key, string defaultValue)
	{
		if (data == null || !data.Keys.Contains(key) || data[key] == null)
		{
			return defaultValue;
		}
		return (string)data[key];
	}
}
