public class C2S_PAInfo
{
};

public class S2C_PAInfo
{
	public int result;
	public int pvp_arena_play_point;
	public int pvp_arena_play_point_charge_time_seconds;
	public int cur_season_group;		// cur season current group
	public int cur_season_rank;			// cur season current rank
	public int cur_season_total_user_count;		// cur season current member count
	public int cur_season_point;
	public int cur_season_play_count;
	public int cur_season_end_seconds;			// cur season end time seconds
	public int next_season_start_seconds;		// next season start time seconds
	public int pre_season_reward;				// 이전 시즌 보상 유무
	public int cur_season_kill				;	// 이번 시즌 킬수
	public int cur_season_death				;	// 이번 시즌 데스 수
	public int cur_season_assist;	// 이번 시즌 어시스트 수
	public int cur_season_group_rank;

	public bool isReward;
};
