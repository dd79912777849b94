public class S2C_KnightDuel_Info
{
	public int[] hps = new int[0];		// how much of each knight's HP is lost, in percent
	public int stay_seconds;		// how long the player has held the rank
	/// <summary>
	/// The field names are the packet's keys, so keep them as they are.
	/// </summary>
	public int cur_rank;
	public int ticket_count;
};
