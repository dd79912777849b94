/// <summary>
/// Team request with a team index and each party's uid array; the reply returns an index.
/// </summary>
public class C2S_Hero_Team
{
	public int team_index;
	public int[][] party;
};

public class S2C_Hero_Team
{
	public int team_index;
};
