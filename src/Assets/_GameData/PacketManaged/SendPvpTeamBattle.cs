using System.Collections.Generic;

/// <summary>
/// Get Pvp Team match info
/// Send : C2S_PvpTeamInfo
/// Recv : S2C_PvpTeamInfo
/// </summary>
public class C2S_PvpTeamInfo
{
}

public class S2C_PvpTeamInfo
{
	public int result;
	public int cur_season_group;		// cur season current group
	public int cur_season_rank;			// cur season current rank
	public int cur_season_total_user_count;		// cur season current member count
	public int cur_season_point;
	public int cur_season_win_count;
	public int cur_season_play_count;
	public int team_power;
	public int pvp_play_point;
	public int next_charge_pvp_play_point_seconds;
	public int cur_season_end_seconds;			// cur season end time seconds
	public int next_season_start_seconds;		// next season start time seconds
	public int pre_season_reward;				// 이전 시즌 보상 유무
	public int cur_season_group_rank;
	public int cur_season_lose_count;
	public int cur_season_group_total_user_count;
};

/// <summary>
/// Send : C2S_PvpTeamPreSeasonInfo
/// Recv : S2C_PvpTeamPreSeasonInfo
/// </summary>
public class C2S_PvpTeamPreSeasonInfo
{
}

public class S2C_PvpTeamPreSeasonInfo
{
	public int result;
	public int pre_season_rank;			// 지난시즌 랭킹
	public int pre_season_point;		// 지난시즌 점수
	public int pre_season_group_rank;	// 지난시즌 그룹 랭킹
	public int pre_season_grade;		// 지난시즌 등급
	public PvpTeamPreRewardList pre_season_reward_items;
}

public class PvpTeamPreRewardList
{
	public PvpTeamPreRewardItem[] total;
	public PvpTeamPreRewardItem[] group;
}

public class PvpTeamPreRewardItem
{
	public int table_id;
	public int count;
}

public class C2S_GetPvpTeamPreSeasonReward
{
}

public class S2C_GetPvpTeamPreSeasonReward
{
	public int result;
}

public class C2S_PvpTeamStart
{
	public string user_uid;
	public int[] portion_uids;
	public string enemy_uid;
}

public class pvpteamhero
{
	public int hero_table_id;
	public int hero_level;
	public int hero_enchant;
	public int hero_hpPoint;
	public int consumedHP;
	public int Index;

	public Dictionary<int, int> skill_list;

	public ItemInfo weapon_info;			// 무기 웨폰
	public ItemInfo armor_info;			// 방어구 아머
	public ItemInfo accessory_info;		// 장신구 악세서리
	public ItemInfo attribute_info;		// 기운 속성

	public int AwakeLevel;

	public int FetterAtkRate;
	public int FetterDefRate;
	public int FetterHpRate;

	SecureInt[] _specializeLevel = new SecureInt[3];
	public SecureInt[] specializeLevel
	{
		get { return _specializeLevel; }
	}
	public SpecializationTableData[] SpecializeData = new SpecializationTableData[3];

	public int attackLevel
	{
		get { return (int)_specializeLevel[0]; }
		set
		{
			if (value <= 0)
				_specializeLevel[0] = (SecureInt)0;
			else
				_specializeLevel[0] = (SecureInt)value;

			SpecializeData[0] = SpecializationTable.GetPropertyFromLevel((int)_specializeLevel[0], 1);
		}
	}

	public int defenseLevel
	{
		get { return (int)_specializeLevel[1]; }
		set
		{
			if (value <= 0)
				_specializeLevel[1] = (SecureInt)0;
			else
				_specializeLevel[1] = (SecureInt)value;

			SpecializeData[1] = SpecializationTable.GetPropertyFromLevel((int)_specializeLevel[1], 2);
		}
	}

	public int hpLevel
	{
		get { return (int)_specializeLevel[2]; }
		set
		{
			if (value <= 0)
				_specializeLevel[2] = (SecureInt)0;
			else
				_specializeLevel[2] = (SecureInt)value;

			SpecializeData[2] = SpecializationTable.GetPropertyFromLevel((int)_specializeLevel[2], 3);
		}
	}
};
