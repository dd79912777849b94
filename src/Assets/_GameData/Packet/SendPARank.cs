/// <summary>
/// Arena rank rows: Rank_Info is one entry, and each list request gives a start and end rank that
/// is answered by an array of those entries, for either the full board or a group board.
/// </summary>
public class Rank_Info
{
	public int rank;
	public string profile_url;
	public string nickname;
	public string user_id;
	public int point;
	public int level;
	public int country;
	public int grade;
	public int power;	// added => 전투력
	public int leader_table_id;
	public bool online;
	public int VipLevel;
	public int AwakeLevel;
};
public class C2S_PARankList
{
	public int start_rank;
	public int end_rank;
};

public class S2C_PARankList
{
	public int result;
	public Rank_Info[] pvp_arena_rank_list;
};

public class C2S_PAGroupRankList
{
	public int start_rank;
	public int end_rank;
};

public class S2C_PAGroupRankList
{
	public int result;
	public Rank_Info[] pvp_arena_group_rank_list;
};
