/// <summary>How the team battle against the enemy ended (PvpTeamIsWin).</summary>
public class C2S_PvpTeamEnd
{
	public string enemy_uid;
	public int is_win;
};
