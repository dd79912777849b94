using UnityEngine;

public class CountryManager
{
	/// <summary>
	/// The player's country, as the options saved it.
	/// </summary>
	public static int GetCountry()
	{
		return PlayerPrefs.GetInt("Country", 0);
	}
}
