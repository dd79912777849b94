/// <summary>
/// One town battle ranking row: rank, nickname, score and grade table id.
/// </summary>
public class TownBattleRankInfo
{
	public int rank;
	public string nickname;
	public int score;
	public int grade_table_id;
};
