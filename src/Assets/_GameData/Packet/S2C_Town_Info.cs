/// <summary>
/// The player's town: the objects built in it.
/// </summary>
public class S2C_Town_Info
{
	public TownObjectInfo[] town_objects;
};
