/// <summary>
/// Live score list with one score and status entry per user uid.
/// </summary>
public class S2C_PABattleScore
{
	public PAUserScoreData[] user_data;
}

public class PAUserScoreData
{
	public int user_uid;
	public int score;
	public int status; // 1, 2, 3 === > wait, ready, start
}
