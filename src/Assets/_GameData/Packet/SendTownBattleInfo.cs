/// <summary>
/// Guardian list request by userID, a reply of type and level per guardian, plus empty town battle
/// info and history requests.
/// </summary>
public class C2S_Guardian_List
{
	public string userID;
};

public class S2C_Guardian_List
{
	public GuardianInfo[] guardian_list;
};

public class GuardianInfo
{
	public GuardianTypeEnum guardian_type;
	public int level;
};

public class C2S_Town_Battle_Info
{
};

public class C2S_Town_Battle_History
{
};
