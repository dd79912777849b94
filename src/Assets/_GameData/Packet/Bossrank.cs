/// <summary>
/// One boss-ranking row: name, harm, rank and currheroid, carried as packet data.
/// </summary>
public class Bossrank
{
	public string name;
	public int harm;
	public int rank;
	public int currheroid;
};
