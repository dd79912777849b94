/// <summary>
/// Town battle group ranking reply; the array stays null when the field is absent.
/// </summary>
public class S2C_Town_Battle_GroupRankList
{
	public TownBattleRankInfo[] town_battle_group_rank_list;
};
