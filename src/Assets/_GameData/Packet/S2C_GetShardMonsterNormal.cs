public class S2C_GetShardMonsterNormal
{
	/// <summary>
	/// The field names are the packet's keys, so keep them as they are.
	/// </summary>
	public int result;		// GetShardResult
	public int type;		// 0 a hero (heroId), else an item (heroId is the item's)
	public int heroId;
	public int getCount;
};
