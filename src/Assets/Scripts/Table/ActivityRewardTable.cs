using System.Xml.Serialization;

// The activities: each one's kind and the heroes and items it rewards.
[XmlRootAttribute("ActivityRewardTable")]
public class ActivityRewardTable : Table<ActivityRewardTableData>
{
	[XmlArrayAttribute("ActivityRewards")]
	[XmlArrayItem("ActivityReward")]
	public ActivityRewardTableData[] ActivityRewardList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class ActivityRewardTableData : BaseProperty
{
	[XmlAttribute("ActivityType")]
	public ActivityUIConst.ActivityType ActivityType;
	// The rewards: an item, or a hero where the item is 0.
	[XmlAttribute("HeroLists")]
	public int[] HeroLists = new int[0];
	[XmlAttribute("ItemLists")]
	public int[] ItemLists = new int[0];
	[XmlAttribute("ItemCounts")]
	public int[] ItemCounts = new int[0];
}
