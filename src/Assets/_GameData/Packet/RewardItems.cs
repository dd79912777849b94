/// <summary>
/// One reward entry: item type string, item id, count and uid.
/// </summary>
public class RewardItems
{
	public string itemType;
	public int itemID;
	public int itemCount;
	public int uid;
};
