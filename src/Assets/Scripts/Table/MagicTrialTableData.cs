/// <summary>
/// A room of the magic trial, and what clearing it gives.
/// </summary>
public class MagicTrialTableData : BaseProperty
{
	public int RoomID;
	public string RoomName;
	public int RoomLevel;
	/// <summary>
	/// Each reward list has three slots, whatever a row fills.
	/// </summary>
	public int[] ItemRewardList = new int[3];
	public int[] ItemRewardCountList = new int[3];
	public int[] HeroRewardList = new int[3];
}
