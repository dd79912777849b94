/// <summary>
/// The account's levels, by level (the row's ID).
/// </summary>
public class AccountLevelTable : Table<AccountLevelTableData>
{
	/// <summary>
	/// Looks the level up as the row's ID, not by a field of the row.
	/// </summary>
	public static AccountLevelTableData GetAccountLevelTableDataFromLevel(int level)
	{
		return GetProperty(level);
	}
}
