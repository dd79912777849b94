/*
 * Holds per-grade VIP settings, read from the Vips/Vip XML elements into the shared DataList, and
 * looks up a row by its Grade. Each VipTableData row carries bonus, purchase-limit and rate values
 * as plain attributes. The thirteen VipBuy attributes are routed through wrapper properties into
 * one array so code can index them. Lookups go through m_table rather than DataList.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

//VIP
//VIP정보(버프) 테이블
[XmlRootAttribute("VipTable")]
public class VipTable : Table<VipTableData>
{
	[XmlArrayAttribute("Vips")]
	[XmlArrayItem("Vip")]
	public VipTableData[] VipList
	{
		get { return DataList; }
		set { DataList = value; }
	}
	
	#region Original Function
	
	/// <summary>
	/// Uses m_table.Find with a delegate that compares Grade. When no row matches, it logs the
	/// grade and returns null, so each caller has to check for null before reading fields.
	/// </summary>
	public static VipTableData GetPropertyFromGrade(int grade)
	{	
		VipTableData pData = m_table.Find(
			delegate(VipTableData rhs)
			{
				return rhs.Grade == grade;
			}
		);
		
		if( pData == null)
		{
			
			// The message is concatenated before string.Format sees it, so Format has no
			// placeholders to fill and just returns the text.
			Debug.Log(string.Format("There isn't property of Grade" + grade + " in VipTable" ));
			return null;
		}
		return pData;
	}
	#endregion
	
}

public class VipTableData : BaseProperty
{
	/// <summary>
	/// Read-only view of the inherited name member; it has no setter and no XML attribute here.
	/// </summary>
	public string Name
	{ get { return name; } }

	[XmlAttribute("Grade")]
	public int Grade;
	[XmlAttribute("OpenPoint")]
	public int OpenPoint;
	[XmlAttribute("AddKeyCount")]
	public int AddKeyCount;
	[XmlAttribute("AddPlunderTicketCount")]
	public int AddPlunderTicketCount;
	[XmlAttribute("AddTeamMatchTicketCount")]
	public int AddTeamMatchTicketCount;
	[XmlAttribute("AddArenaTicketCount")]
	public int AddArenaTicketCount;
	[XmlAttribute("AddPlunderSummonCount")]
	public int AddPlunderSummonCount;
	[XmlAttribute("AddPlunderHonorRate")]
	public int AddPlunderHonorRate;
	[XmlAttribute("AutoSkill")]
	public int AutoSkill;
	[XmlAttribute("AddFriendCallTime")]
	public int AddFriendCallTime;
	[XmlAttribute("HeroChangeTime")]
	public int HeroChangeTime;
	[XmlAttribute("AddPlunderCallTime")]
	public int AddPlunderCallTime;
	[XmlAttribute("ArenaRevivalTime")]
	public int ArenaRevivalTime;
	[XmlAttribute("ToolTip")]
	public string ToolTip;
	
	//구매제한
	[XmlAttribute("ChallengeBuyCount")]
	public int ChallengeBuyCount;
	[XmlAttribute("KeyBuyCount")]
	public int KeyBuyCount;
	[XmlAttribute("PlunderBuyCount")]
	public int PlunderBuyCount;
	[XmlAttribute("TeamBuyCount")]
	public int TeamBuyCount;
	[XmlAttribute("ArenaBuyCount")]
	public int ArenaBuyCount;
	[XmlAttribute("FragmentBuyCount")]
	public int FragmentBuyCount;
	[XmlAttribute("PlunderOccupyMax")]
	public int PlunderOccupyMax;
	[XmlAttribute("ElitePVEBuyCount")]
	public int ElitePVEBuyCount;
	
	//플렁더
	[XmlAttribute("PlunderSpeed")]
	public int PlunderSpeed;
	
	//모험
	[XmlAttribute("AddAdventureGoldRate")]
	public int AddAdventureGoldRate;
	[XmlAttribute("AddAdventureExpRate")]
	public int AddAdventureExpRate;
	
	//모집 미리대기
	[XmlAttribute("QueueLimit")]
	public int QueueLimit;
	
	//초소 소탕횟수 구매제한
	[XmlAttribute("GuildTranscriptBuyCount")]
	public int GuildTranscriptBuyCount;
	
	//초소운영비
	[XmlAttribute("BuildNoMoreTwo")]
	public string BuildNoMoreTwo;

	/// <summary>
	/// Excluded from XML and filled only through the VipBuyN properties below. Attribute VipBuyN
	/// maps to slot N minus 8, so VipBuy8 goes to slot 0 and VipBuy20 to slot 12. The size 13 must
	/// cover that range, or a setter indexes out of bounds.
	/// </summary>
	[XmlIgnore]
	public int[] VipBuyCount = new int[13];
	#region XML_Serialize_Attributes
	[XmlAttribute("VipBuy8")]
	public int VipBuy8
	{
		get{return VipBuyCount[0]; } 
		set { VipBuyCount[0] = value; }
	}
	[XmlAttribute("VipBuy9")]
	public int VipBuy9
	{
		get{return VipBuyCount[1]; } 
		set { VipBuyCount[1] = value; }
	}
	[XmlAttribute("VipBuy10")]
	public int VipBuy10
	{
		get{return VipBuyCount[2]; } 
		set { VipBuyCount[2] = value; }
	}
	[XmlAttribute("VipBuy11")]
	public int VipBuy11
	{
		get{return VipBuyCount[3]; } 
		set { VipBuyCount[3] = value; }
	}
	[XmlAttribute("VipBuy12")]
	public int VipBuy12
	{
		get{return VipBuyCount[4]; } 
		set { VipBuyCount[4] = value; }
	}
	[XmlAttribute("VipBuy13")]
	public int VipBuy13
	{
		get{return VipBuyCount[5]; } 
		set { VipBuyCount[5] = value; }
	}
	[XmlAttribute("VipBuy14")]
	public int VipBuy14
	{
		get{return VipBuyCount[6]; } 
		set { VipBuyCount[6] = value; }
	}
	[XmlAttribute("VipBuy15")]
	public int VipBuy15
	{
		get{return VipBuyCount[7]; } 
		set { VipBuyCount[7] = value; }
	}
	[XmlAttribute("VipBuy16")]
	public int VipBuy16
	{
		get{return VipBuyCount[8]; } 
		set { VipBuyCount[8] = value; }
	}
	[XmlAttribute("VipBuy17")]
	public int VipBuy17
	{
		get{return VipBuyCount[9]; } 
		set { VipBuyCount[9] = value; }
	}
	[XmlAttribute("VipBuy18")]
	public int VipBuy18
	{
		get{return VipBuyCount[10]; } 
		set { VipBuyCount[10] = value; }
	}
	[XmlAttribute("VipBuy19")]
	public int VipBuy19
	{
		get{return VipBuyCount[11]; } 
		set { VipBuyCount[11] = value; }
	}
	/// <summary>
	/// The serializer binds by the attribute name VipBuy20, so this differently named property
	/// still fills slot 12.
	/// </summary>
	[XmlAttribute("VipBuy20")]
	public int VipBuyCount20
	{
		get{return VipBuyCount[12]; } 
		set { VipBuyCount[12] = value; }
	}
	#endregion
}
