using System.Collections.Generic;

public class C2S_Hero_Inven
{
};

public class S2C_Hero_Inven
{
	public int hero_inven_count;
	public HeroInfo[] hero;
	public int[][] party;
	public int selectPartyNumber;
};

public class CHeroInvenData
{
	public int hero_inven_count;
	public List<HeroInfo> hero = new List<HeroInfo>();

	/// <summary>
	/// The parties' hero uids, by party number, and the party chosen to play.
	/// </summary>
	public int[][] party;
	public int selectPartyNumber;
};
