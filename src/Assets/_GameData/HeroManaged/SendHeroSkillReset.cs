/// <summary>
/// Skill-reset request for one hero uid; the reply holds a single result code.
/// </summary>
public class C2S_Hero_Skill_Reset
{
	public int hero_uid;
};

public class S2C_Hero_Skill_Reset
{
	public int result;
};
