/// <summary>
/// Achievement list request by update_type, and reply entries of id, count and reward flag.
/// </summary>
public class C2S_Achieve_List
{
	public int update_type;
};

public class S2C_Achieve_List
{
	public AchieveInfo[] achieve_list;
};

public class AchieveInfo
{
	public int achieve_id;
	public int count;
	public bool is_reward;
};
