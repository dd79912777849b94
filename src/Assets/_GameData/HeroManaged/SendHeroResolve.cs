/// <summary>
/// Resolve request body naming the one hero uid to resolve.
/// </summary>
public class C2S_Hero_Resolve
{
	public int hero_uid;
};
