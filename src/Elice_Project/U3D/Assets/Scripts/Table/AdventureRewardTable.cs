/*
 * Maps AdventureRewards/AdventureReward XML elements onto the shared DataList as adventure reward
 * rows. Each row holds three clear rewards as separate type, item and count fields, plus a
 * FriendHeroTime value. Six reward icons have their XML attributes routed through wrapper
 * properties into two six-slot arrays.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

[XmlRootAttribute("AdventureRewardtable")]
public class AdventureRewardtable : Table<AdventureRewardTableData>
{
	[XmlArrayAttribute("AdventureRewards")]
	[XmlArrayItem("AdventureReward")]
	public AdventureRewardTableData[] AdventureRewardList
	{
		get { return DataList; }
		set { DataList = value; }
	}
		
	
}

public class AdventureRewardTableData : BaseProperty
{
	/// <summary>
	/// Field suffixes count from 0 while attribute names count from 1. So RewardType1, ClearItem1
	/// and ClearItemCount1 fill the fields ending in 0, and the third attribute set lands in the
	/// fields ending in 2.
	/// </summary>
	[XmlAttribute("RewardType1")]
	public int RewardType0;
	[XmlAttribute("ClearItem1")]
	public int ClearItem0;
	[XmlAttribute("ClearItemCount1")]
	public int ClearItemCount0;
	[XmlAttribute("RewardType2")]
	public int RewardType1;
	[XmlAttribute("ClearItem2")]
	public int ClearItem1;
	[XmlAttribute("ClearItemCount2")]
	public int ClearItemCount1;
	[XmlAttribute("RewardType3")]
	public int RewardType2;
	[XmlAttribute("ClearItem3")]
	public int ClearItem2;
	[XmlAttribute("ClearItemCount3")]
	public int ClearItemCount2;
	[XmlAttribute("FriendHeroTime")]
	public int FriendHeroTime;
	/// <summary>
	/// RewardIconType is excluded from XML and filled through RewardIconType1 to RewardIconType6,
	/// with attribute N writing slot N minus 1. Both icon arrays need six slots for their setters.
	/// </summary>
	[XmlIgnore]
	public int[] RewardIconType = new int[6];
	public int[] RewardIcon = new int[6];
	
	#region XML_Serialize_Attributes
	[XmlAttribute("RewardIconType1")]
	public int RewardIconType1{ get { return RewardIconType[0]; } set { RewardIconType[0] = value; } }
	[XmlAttribute("RewardIconType2")]
	public int RewardIconType2{ get { return RewardIconType[1]; } set { RewardIconType[1] = value; } }
	[XmlAttribute("RewardIconType3")]
	public int RewardIconType3{ get { return RewardIconType[2]; } set { RewardIconType[2] = value; } }
	[XmlAttribute("RewardIconType4")]
	public int RewardIconType4{ get { return RewardIconType[3]; } set { RewardIconType[3] = value; } }
	[XmlAttribute("RewardIconType5")]
	public int RewardIconType5{ get { return RewardIconType[4]; } set { RewardIconType[4] = value; } }
	[XmlAttribute("RewardIconType6")]
	public int RewardIconType6{ get { return RewardIconType[5]; } set { RewardIconType[5] = value; } }
	
	/// <summary>
	/// RewardIcon1 to RewardIcon6 write RewardIcon slots 0 to 5, so RewardIconType[i] and
	/// RewardIcon[i] come from attributes with the same number.
	/// </summary>
	[XmlAttribute("RewardIcon1")]
	public int RewardIcon1{ get { return RewardIcon[0]; } set { RewardIcon[0] = value; } }
	[XmlAttribute("RewardIcon2")]
	public int RewardIcon2{ get { return RewardIcon[1]; } set { RewardIcon[1] = value; } }
	[XmlAttribute("RewardIcon3")]
	public int RewardIcon3{ get { return RewardIcon[2]; } set { RewardIcon[2] = value; } }
	[XmlAttribute("RewardIcon4")]
	public int RewardIcon4{ get { return RewardIcon[3]; } set { RewardIcon[3] = value; } }
	[XmlAttribute("RewardIcon5")]
	public int RewardIcon5{ get { return RewardIcon[4]; } set { RewardIcon[4] = value; } }
	[XmlAttribute("RewardIcon6")]
	public int RewardIcon6{ get { return RewardIcon[5]; } set { RewardIcon[5] = value; } }
	#endregion
}
