/// <summary>
/// Town battle ranking reply; with no initializer, a missing list stays null.
/// </summary>
public class S2C_Town_Battle_RankList
{
	public TownBattleRankInfo[] town_battle_rank_list;
};
