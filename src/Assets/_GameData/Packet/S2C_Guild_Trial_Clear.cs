/// <summary>
/// Guild trial clear reply: result code, rewards, and VIP bonus exp and gold.
/// </summary>
public class S2C_Guild_Trial_Clear
{
	public int advClearResult;
	public RewardItems[] reward_items = new RewardItems[0];
	public int vip_bonus_exp;
	public int vip_bonus_gold;
};
