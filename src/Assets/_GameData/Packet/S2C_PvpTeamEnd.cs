/// <summary>The answer to Pvp_Team_Battle_End (PvpTeamEnd).</summary>
public class S2C_PvpTeamEnd
{
	/// <summary>
	/// The field name is the packet's key, so keep it as it is.
	/// </summary>
	public int result;
};
