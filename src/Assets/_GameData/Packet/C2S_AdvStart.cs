/// <summary>
/// Adventure start request: advIdx, portion_uids, an auto-skill flag and use_frined_uid.
/// </summary>
public class C2S_AdvStart
{
	public int advIdx;
	public int[] portion_uids;
	public bool is_auto_skill;
	public int use_frined_uid;
};
