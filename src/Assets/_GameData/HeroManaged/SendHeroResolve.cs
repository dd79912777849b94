public class C2S_Hero_Resolve
{
	public int hero_uid;
};

public class S2C_Hero_Resolve
{
	public int result;
};
