/// <summary>
/// Hero level-up request with a one-key flag, and its reply of error code and level.
/// </summary>
public class C2S_Hero_Levelup
{
	public int hero_uid;
	public bool isOnekey;
};

public class S2C_Hero_Levelup
{
	public int errorCode;
	public int hero_uid;
	public int level;
};
