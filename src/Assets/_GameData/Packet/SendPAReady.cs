/// <summary>
/// Arena start and ready messages: the start request sends hero positions and the active hero
/// index, and several replies report end_time_seconds and an is_start flag.
/// </summary>
public class C2S_PAStart
{
	public int user_uid;
	public HeroPosInfo[] heroposinfo;
	public int play_hero_index;
}

public class S2C_PAStart
{
	public int result;
	public int buffId;
	public int end_time_seconds;
};

public class C2S_Pvp_Arena_Battle_Ready
{
	public string uid;	// 호출한 유저의 uid
	public int pvp_grade;
	public bool isAuto;
}

public class S2C_Pvp_Arena_Battle_Ready
{
	public int result;
	public int user_uid;
	public int start_zone_index;
	public int end_time_seconds;
	public bool is_start;
};

public class C2S_Pvp_Arena_Battle_EndTime
{
}

public class S2C_Pvp_Arena_Battle_EndTime
{
	public int end_time_seconds;
	public bool is_start;
};
