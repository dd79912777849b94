/// <summary>
/// Per-quest record: a questID plus three int counters.
/// </summary>
public class QuestInfo
{
	public int questID;
	public int wipeOutTimes;
	public int starLevels;
	public int resetCount;
};
