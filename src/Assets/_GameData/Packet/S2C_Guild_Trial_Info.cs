public class S2C_Guild_Trial_Info
{
	// The guild trials played today, and how often each.
	public int[] trial_ids = new int[0];
	public int[] times = new int[0];
};
