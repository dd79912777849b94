/// <summary>
/// Summary:
/// 캐릭터 출전
/// Sent after 출전 button to request pvp arena room entry
/// C2S_PAJoin
/// S2C_PAJoin
/// </summary>
public class C2S_PAJoin
{
	public int[] portion_uids;
};

public class S2C_PAJoin
{
	public int pvp_grade;
	public int PAJoinResult;
	public string pvp_server;
	public int pvp_port;
};

/// <summary>
/// Summary:
/// Get all user's hero info
/// Sent when 로딩 page is opened.
/// 
/// Request:
/// C2S_PAAllUserHeroInfo
/// Response:
/// S2C_PAAllUserHeroInfo
/// </summary>
public class PAUserHeroInfo
{
	public string nick_name;
	public int user_uid;
	public SomeoneInfo[] hero;
	public int play_hero_index;
	public int start_zone_index;
	public HeroCharacter[] heroCharacter;
	public int killCount;
	public HeroPosInfo[] heroposinfo;
	public int battleScore;
	public SomeoneInfo[] SummonHero;
	
	public int attackPoint;
	public int defencePoint;
	public int hp;

	public int GuildAttackLevel;
	public int GuildDefenceLevel;
	public int GuildHpLevel;
};

public class C2S_PAAllUserHeroInfo
{
	public int pvp_room_uid;
}

public class S2C_PAAllUserHeroInfo
{
	public int result;
	public PAUserHeroInfo[] user_info_list;
};

public class S2C_PAOtherUserInfoHeroInfo
{
	public PAUserHeroInfo user_info;
	public bool isBot;
};
