/// <summary>
/// Arena matchmaking and in-battle messages: challenge apply, accept and cancel, room checks, item
/// use, summons, kills and bot match results. Most come as C2S and S2C pairs with matching names.
/// S2C_Pvp_Arena_Battle_Apply, S2C_Pvp_KillHero and C2S_SummonHeroDead stand alone here. User
/// identifiers are ints in some messages and strings in others.
/// </summary>
public class C2S_Pvp_Arena_Battle_ChangeIdle
{
	public int user_uid;
	public int user_herouid;
};

public class S2C_Pvp_Arena_Battle_ChangeIdle
{
	public int user_uid;
	public int user_herouid;
};

public class C2S_Pvp_Arena_Battle_Extend
{
	public int apply_useruid;
}

public class S2C_Pvp_Arena_Battle_Extend
{
	public int result;
	public bool is_ready;
	public bool isBot;
}

/// <summary>
/// All three ids here are strings, unlike the int apply_useruid that
/// S2C_Pvp_Arena_Battle_ApplyStart returns.
/// </summary>
public class C2S_Pvp_Arena_Battle_ApplyStart
{
	public string uid;
	public string apply_uid;
	public string target_uid;
	public bool isAuto;
}

public class S2C_Pvp_Arena_Battle_ApplyStart
{
	public int result;
	public bool is_ready;
	public int apply_useruid;
	public bool isBot;
}

public class C2S_Pvp_Arena_Battle_CheckRoom
{
	public string uid;
	public int pvp_grade;
}
public class S2C_Pvp_Arena_Battle_CheckRoom
{
	public int result;
	public int end_time_seconds;
	public int apply;
	public bool is_ready;
}

public class C2S_Pvp_Arena_Battle_CancelRoom
{
	public int user_id;
}

public class S2C_Pvp_Arena_Battle_CancelRoom
{
	public int result;
}

/// <summary>
/// Both sides are named by name rather than uid, and the reply answers with a string target_uid.
/// </summary>
public class C2S_Pvp_Arena_Battle_Someone
{
	public string user_name;
	public string target_name;
}

public class S2C_Pvp_Arena_Battle_Someone
{
	public int result;
	public string target_uid;
}

public class C2S_Pvp_Arena_Battle_Response
{
	public string apply_uid;
	public int response;
}

/// <summary>
/// Besides result, the reply carries an ip and port for the pvp server and a user id string.
/// </summary>
public class S2C_Pvp_Arena_Battle_Response
{
	public int result;
	public string pvp_ip;
	public int pvp_port;
	public string userid; // 유저아이디
}

public class S2C_Pvp_Arena_Battle_Apply
{
	public string apply_nickname;
	public string apply_uid;
}

public class C2S_Pvp_Arena_Battle_Use
{
	public int[] portion_uids;
};

public class S2C_Pvp_Arena_Battle_Use
{
	public int result;
};

public class C2S_Pvp_Arena_Battle_SummonHero
{
	public int user_id;
	public int user_herouid;
	public int summonid;
	public float time;
	public int hp;
	public int summonuid;
}

public class S2C_Pvp_Arena_Battle_SummonHero
{
	public int result;
	public int user_id;
	public int user_herouid;
	public int summonid;
	public int time;
	public int hp;
	public int summonuid;
}

public class C2S_Pvp_Arena_Battle_UseGemSummon
{
	public int hero_Id;
}

public class S2C_Pvp_Arena_Battle_UseGemSummon
{
	public int result;
	public int hero_Id;
}

/// <summary>
/// Each side is named by a user uid plus a hero uid, the same pairing the battle messages use.
/// </summary>
public class S2C_Pvp_KillHero
{
	public int target_uid;
	public int target_herouid;
	public int attacker_uid;
	public int attacker_herouid;
}

public class C2S_SummonHeroDead
{
	public int summonherouid;
	public int user_id;
}

/// <summary>
/// Bot matches send their own win flag and kill and death counts, and the reply returns get_score
/// and total_rank_score.
/// </summary>
public class C2S_Pvp_Arena_Battle_enemybot_end
{
	public bool bWin;
	public int kill_count;
	public int death_count;
}

public class S2C_Pvp_Arena_Battle_enemybot_end
{
	public int result;
	public int total_rank_score;
	public int get_score;
}
