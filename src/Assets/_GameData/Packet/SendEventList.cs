/// <summary>
/// Event list bodies; UserInfo swaps a null event_list for an empty array.
/// </summary>
public class C2S_Event_List
{
};

public class S2C_Event_List
{
	public EventID[] event_list;
};

public class C2S_Event_Gather_List
{
};

public class C2S_Event_Gather_RankRewardList
{
};
