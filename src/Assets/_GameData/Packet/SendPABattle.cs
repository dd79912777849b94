/// <summary>
/// Arena battle messages for hero switches, movement, targeting, basic attacks, skills, damage,
/// death, respawn, kill counts, exit and the end tally. Each C2S class here has a corresponding S2C
/// class that carries an int result. S2C_PAUserDead, S2C_PAKillCountInfo and S2C_PAEnd have no
/// request partner. A player is named by a user uid and a hero by a hero uid, so both together pick
/// out one unit.
/// </summary>
public class C2S_PAChangeHero
{
	public int user_uid;
	public int max_hp;
	public int play_hero_index;
	public float x;
	public float y;
	public float z;
	public bool isRebirth;
}

/// <summary>
/// Returns every field of C2S_PAChangeHero except isRebirth.
/// </summary>
public class S2C_PAChangeHero
{
	public int result;
	public int user_uid;
	public int max_hp;
	public int play_hero_index;
	public float x;
	public float y;
	public float z;
}

public class PvpHeroPos
{
	public float x;
	public float y;
	public float z;
	public int herouid;
}

public class C2S_PAMove
{
	public int user_uid;
	/// <summary>
	/// This is an array, so one message can carry positions for several of the user's heroes.
	/// </summary>
	public PvpHeroPos[] heroposinfo;
}

public class S2C_PAMove
{
	public int result;
	public PvpHeroPos[] heroposinfo;
	public int user_uid;
}

public class C2S_PAChangeTarget
{
	public int user_uid;
	public int target_user_uid;
	public int user_herouid;
	public int target_user_herouid;
}

public class S2C_PAChangeTarget
{
	public int result;
	public int user_uid;
	public int target_user_uid;
	public int user_herouid;
	public int target_user_herouid;
}

public class C2S_PABaseAttack
{
	public int attacker_uid;
	public int target_uid;
}

public class S2C_PABaseAttack
{
	public int result;
	public int attacker_uid;
	public int target_uid;
}

public class C2S_PAUseSkill
{
	public int attacker_uid;
	public int attacker_herouid;
	public int target_uid;
	public int target_herouid;
	public int skill_number;
}

public class S2C_PAUseSkill
{
	public int result;
	public int attacker_uid;
	public int attacker_herouid;
	public int target_uid;
	public int target_herouid;
	public int skill_number;
}

/// <summary>
/// Attacker and target each get a friend-hero flag and id, besides the is_summon flag.
/// </summary>
public class C2S_PASetDamage
{
	public int attacker_uid;
	public int attacker_herouid;
	public int target_uid;
	public int target_herouid;
	public int damage;
	public bool is_summon;
	public bool is_friendhero;
	public int friendheroid;
	public bool target_isfriendhero;
	public int target_friendheroid;
}

/// <summary>
/// Besides result, target_hp is the only field not already in C2S_PASetDamage.
/// </summary>
public class S2C_PASetDamage
{
	public int result;
	public int attacker_uid;
	public int target_uid;
	public int damage;
	public int target_hp;
	public bool is_summon;
	public bool is_friendhero;
	public int friendheroid;
	public bool target_isfriendhero;
	public int target_friendheroid;
	public int target_herouid;
	public int attacker_herouid;
}

public class S2C_PAUserDead
{
	public int user_uid;
	public bool is_assist;
	public int attacker_uid;
}

public class C2S_PAUserResponse
{
	public int user_uid;
	public int start_zone_index;
}

public class S2C_PAUserResponse
{
	public int result;
	public int user_uid;
	public int start_zone_index;
}

public class C2S_PAImmedietUserRespone
{
	public int user_uid;
	public int start_zone_index;
}

public class S2C_PAImmediateUserRespone
{
	public int result;
	public int user_uid;
	public int start_zone_index;
}

public class S2C_PAKillCountInfo
{
	public int user_uid;
	public int kill_count;
}

public class PAEndUserInfo
{
	/// <summary>
	/// Starts as an empty string, so an unfilled record reads as empty rather than null.
	/// </summary>
	public string nick_name = string.Empty;
	public int user_uid;
	public int get_score;
	public int rank;
	public int kill_count;
	public int death_count;
	public int before_score;
	public int assist_count;
    public int get_battle_point;

	public int eventGartherItemCount;
}

/// <summary>
/// Per-player records go in end_userinfo_list, while total_rank_score sits once on the message
/// outside them.
/// </summary>
public class S2C_PAEnd
{
	public int result;
	public PAEndUserInfo[] end_userinfo_list;
	public int total_rank_score;
}

public class C2S_PAOut
{
	public int user_uid;
}

public class S2C_PAOut
{
	public int result;
	public int user_uid;
}
