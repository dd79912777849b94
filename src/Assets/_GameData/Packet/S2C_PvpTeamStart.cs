/// <summary>
/// The answer to Pvp_Team_Battle_Start: PvpTeamStartResult, and the enemy that the server matched, with
/// its team's heroes.
/// </summary>
public class S2C_PvpTeamStart
{
	public int result;
	public string enemy_uid;
	public pvpteamhero[] enemy_hero;
};
