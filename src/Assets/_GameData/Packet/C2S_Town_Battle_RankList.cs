// On Town_Battle_Rank_All or Town_Battle_Rank_Group: the ranks from start_rank to end_rank.
public class C2S_Town_Battle_RankList
{
	/// <summary>
	/// The field names are the packet's keys, so keep them as they are.
	/// </summary>
	public int start_rank;
	public int end_rank;
};
