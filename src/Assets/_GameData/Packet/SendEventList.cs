public class C2S_Event_List
{
};

public class C2S_Event_Gather_List
{
};

public class C2S_Event_Gather_RankRewardList
{
};
