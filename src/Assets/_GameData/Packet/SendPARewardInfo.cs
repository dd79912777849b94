public class C2S_PvpArenaPreSeasonInfo
{
}

public class S2C_PvpArenaPreSeasonInfo
{
	public int result;
	public int pre_season_rank;			// 지난시즌 랭킹
	public int pre_season_point;		// 지난시즌 점수
	public int pre_season_group_rank;	// 지난시즌 그룹 랭킹
	public int pre_season_grade;		// 지난시즌 등급
	public PvpArenaPreRewardList pre_season_reward_items;
};

public class PvpArenaPreRewardList
{
	public PvpArenaPreRewardItem[] total;
	public PvpArenaPreRewardItem[] group;
};

public class PvpArenaPreRewardItem
{
	public int table_id;
	public int count;
};

public class C2S_GetPvpArenaPreSeasonReward
{
}

public class S2C_GetPvpArenaPreSeasonReward
{
	public int result;
	public int rewardResult; //0:ERROR, 1:SUCCESS, 2:ERROR, 3:ERROR, 4:ERROR, 5:ERROR
}
