/// <summary>
/// Arena buff and reward messages: a buff id, the user and hero that pick it up, and a reward list
/// for one rank type and grade.
/// </summary>
public class S2C_PvpArenaCreateBuff
{
	public int buffId;
}

public class C2S_PvpArenaGetBuff
{
	public int user_uid;
	public int user_herouid;
}

public class S2C_PvpArenaGetBuff
{
	public int buffId;
	public int user_uid;
	public int user_herouid;
}

public class C2S_PvpArenaRewardList
{
	public int rank_type; 	// 전체 : 1, 그룹 : 2
	public int rank_grade;	// 1 ~ 13
}

public class S2C_PvpArenaRewardList
{
	public int result;
	public RewardListItem[] reward_item;
}
