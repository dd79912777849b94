/*
 * Reads IntegralRewards/IntegralReward XML elements into the shared DataList. Each row ties a
 * QuestID and an IntegralMin to IntegralMax range to up to five rewards. Reward attributes go
 * through wrapper properties into two parallel arrays, so code can loop over rewards by index
 * instead of naming each attribute.
 */
using System.Xml;
using System.Xml.Serialization;




[XmlRootAttribute("IntegralRewardTable")]
public class IntegralRewardTable : Table<IntegralRewardTableData>
{
	[XmlArrayAttribute("IntegralRewards")]
	[XmlArrayItem("IntegralReward")]
	public IntegralRewardTableData[] IntegralRewardList
	{
		get { return DataList; }
		set { DataList = value; }
	}
		
}

public class IntegralRewardTableData : BaseProperty
{
	[XmlAttribute("QuestID")]
	public int QuestID;
	[XmlAttribute("IntegralMin")]
	public int IntegralMin;
	[XmlAttribute("IntegralMax")]
	public int IntegralMax;
	/// <summary>
	/// Both arrays are excluded from XML and filled through RewardItemN and RewardNumN, with
	/// attribute N writing slot N minus 1. The size 5 must match the five setters.
	/// </summary>
	[XmlIgnore]
	public int[] RewardItems = new int[5];
	[XmlIgnore]
	public int[] RewardNums = new int[5];
	
	#region XML_Serialize_Attributes	
	[XmlAttribute("RewardItem1")]
	public int RewardItem1{ get { return RewardItems[0]; } set { RewardItems[0] = value; } }
	[XmlAttribute("RewardItem2")]
	public int RewardItem2{ get { return RewardItems[1]; } set { RewardItems[1] = value; } }
	[XmlAttribute("RewardItem3")]
	public int RewardItem3{ get { return RewardItems[2]; } set { RewardItems[2] = value; } }
	[XmlAttribute("RewardItem4")]
	public int RewardItem4{ get { return RewardItems[3]; } set { RewardItems[3] = value; } }
	[XmlAttribute("RewardItem5")]
	public int RewardItem5{ get { return RewardItems[4]; } set { RewardItems[4] = value; } }
	/// <summary>
	/// RewardNums[i] pairs with RewardItems[i]; for example, RewardItem2 and RewardNum2 both land
	/// in slot 1.
	/// </summary>
	[XmlAttribute("RewardNum1")]
	public int RewardNum1{ get { return RewardNums[0]; } set { RewardNums[0] = value; } }	
	[XmlAttribute("RewardNum2")]
	public int RewardNum2{ get { return RewardNums[1]; } set { RewardNums[1] = value; } }
	[XmlAttribute("RewardNum3")]
	public int RewardNum3{ get { return RewardNums[2]; } set { RewardNums[2] = value; } }
	[XmlAttribute("RewardNum4")]
	public int RewardNum4{ get { return RewardNums[3]; } set { RewardNums[3] = value; } }
	[XmlAttribute("RewardNum5")]
	public int RewardNum5{ get { return RewardNums[4]; } set { RewardNums[4] = value; } }
	
	
	#endregion
}
