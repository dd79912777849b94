/*
 * Loads rank-range rewards from XML and picks out the ranges of one battle type. Each row's flat
 * RewardItemN, RewardNumN and RewardItemTimeN attributes are routed into three-slot arrays, so
 * code reads rewards by index while the file keeps flat attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

// The rewards of the PvP and boss battles by rank range.
[XmlRootAttribute("PvPRankRewardTable")]
public class PvPRankRewardTable : Table<PvPRankRewardTableData>
{
	/// <summary>
	/// The XML serializer reads and writes the rows through this property, so the loaded rows
	/// become the base table's DataList.
	/// </summary>
	[XmlArrayAttribute("PvPRankRewards")]
	[XmlArrayItem("PvPRankReward")]
	public PvPRankRewardTableData[] PvPRankRewardList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	/// <summary>
	/// The rank ranges of one battle type, in the table's order.
	/// </summary>
	public static List<PvPRankRewardTableData> GetRankRewardListForBattle(int battleType)
	{
		// FindAll returns a new list of the matching rows, in table order; it is empty when no
		// range has this battle type.
		return m_table.FindAll(rhs => rhs.BattleType == battleType);
	}
}

public class PvPRankRewardTableData : BaseProperty
{
	[XmlAttribute("BattleType")]
	public int BattleType;
	[XmlAttribute("MinRanking")]
	public int MinRanking;
	[XmlAttribute("MaxRanking")]
	public int MaxRanking;
	[XmlIgnore]
	public int[] RewardItems = new int[3];
	[XmlIgnore]
	public int[] RewardNums = new int[3];
	[XmlIgnore]
	public int[] RewardItemTime = new int[3];	// the seconds that earn one RewardNum (knight duel)

	#region XML_Serialize_Attributes
	/// <summary>
	/// Each property reads and writes one array slot, so RewardItem2 is RewardItems[1]; the arrays
	/// themselves are XmlIgnore'd, so only these attributes are written.
	/// </summary>
	[XmlAttribute("RewardItem1")]
	public int RewardItem1 { get { return RewardItems[0]; } set { RewardItems[0] = value; } }
	[XmlAttribute("RewardItem2")]
	public int RewardItem2 { get { return RewardItems[1]; } set { RewardItems[1] = value; } }
	[XmlAttribute("RewardItem3")]
	public int RewardItem3 { get { return RewardItems[2]; } set { RewardItems[2] = value; } }
	[XmlAttribute("RewardNum1")]
	public int RewardNum1 { get { return RewardNums[0]; } set { RewardNums[0] = value; } }
	[XmlAttribute("RewardNum2")]
	public int RewardNum2 { get { return RewardNums[1]; } set { RewardNums[1] = value; } }
	[XmlAttribute("RewardNum3")]
	public int RewardNum3 { get { return RewardNums[2]; } set { RewardNums[2] = value; } }
	[XmlAttribute("RewardItemTime1")]
	public int RewardItemTime1 { get { return RewardItemTime[0]; } set { RewardItemTime[0] = value; } }
	[XmlAttribute("RewardItemTime2")]
	public int RewardItemTime2 { get { return RewardItemTime[1]; } set { RewardItemTime[1] = value; } }
	[XmlAttribute("RewardItemTime3")]
	public int RewardItemTime3 { get { return RewardItemTime[2]; } set { RewardItemTime[2] = value; } }
	#endregion
}
