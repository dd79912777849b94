/// <summary>
/// Town battle info: rank overall and in group, user total, score, grade row.
/// </summary>
public class S2C_Town_Battle_Info
{
	public int cur_rank_all;
	public int cur_rank_group;
	public int cur_total_user_count;
	public int score;
	public int grade_table_id;
};
