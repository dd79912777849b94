using System.Collections.Generic;

public class C2S_Hero_Inven
{
};

public class S2C_Hero_Inven
{
	public int hero_inven_count;
	public HeroInfo[] hero;
};

public class CHeroInvenData
{
	public int hero_inven_count;
	public List<HeroInfo> hero = new List<HeroInfo>();
};
