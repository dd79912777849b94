/// <summary>
/// Adventure clear reply: result code, first-clear flag, rewards, exp and gold with VIP bonuses,
/// star rating.
/// </summary>
public class S2C_AdvClear
{
	public int advClearResult;
	public bool first_clear;
	public RewardItems[] reward_items = new RewardItems[0];
	public int getExp;
	public int getGold;
	public int vip_bonus_exp;
	public int vip_bonus_gold;
	public int eventGartherItemCount;
	public int starRating;
};
