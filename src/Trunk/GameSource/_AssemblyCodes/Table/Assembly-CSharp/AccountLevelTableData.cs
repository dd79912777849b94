/// <summary>
/// A row of the account level table.
/// </summary>
public class AccountLevelTableData : BaseProperty
{
}
