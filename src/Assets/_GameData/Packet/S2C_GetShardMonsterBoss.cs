/// <summary>
/// Boss shard answer: result and heroId, with no type or count unlike normal.
/// </summary>
public class S2C_GetShardMonsterBoss
{
	public int result;		// GetShardResult
	public int heroId;
};
