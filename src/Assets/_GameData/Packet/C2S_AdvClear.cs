/// <summary>
/// Adventure clear report: the adventure's advIdx, its advClearResult, and the getGold amount.
/// </summary>
public class C2S_AdvClear
{
	public int advIdx;
	public int advClearResult;
	public int getGold;
};
