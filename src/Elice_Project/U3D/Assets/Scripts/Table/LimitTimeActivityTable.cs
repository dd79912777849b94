/*
 * Reads LimitTimeActivitys/LimitTimeActivity XML elements into the shared DataList and finds one
 * row by activity ID. Rows hold an ActivityID, a numeric ToolTip, icon and tip strings, an
 * ActivityDay number and an ActivityTime string.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

//캐슬이벤트
//캐슬메인팝업 이벤트 버튼 텍스트 정보 테이블
public class LimitTimeActivityTable : Table<LimitTimeActivityTableData>
{
	[XmlArrayAttribute("LimitTimeActivitys")]
	[XmlArrayItem("LimitTimeActivity")]
	public LimitTimeActivityTableData[] ContryList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	#region Original Function
	
	/// <summary>
	/// Matches ActivityID against the argument named grade via m_table.Find. It logs and returns
	/// null when no row has that ID.
	/// </summary>
	public static LimitTimeActivityTableData GetPropertyFromGrade(int grade)
	{	
		LimitTimeActivityTableData pData = m_table.Find(
			delegate(LimitTimeActivityTableData rhs)
			{
				return rhs.ActivityID == grade;
			}
		);
		
		if( pData == null)
		{
			
			Debug.Log(string.Format("There isn't property of Grade" + grade + " in VipTable" ));
			return null;
		}
		return pData;
	}
	#endregion
	
}

public class LimitTimeActivityTableData : BaseProperty
{
	[XmlAttribute("ActivityID")]
	public int ActivityID;
	[XmlAttribute("ToolTip")]
	public int ToolTip;
	[XmlAttribute("ActivityIcon")]
	public string ActivityIcon;
	[XmlAttribute("ActivityTip")]
	public string ActivityTip;
	[XmlAttribute("ActivityDay")]
	public int ActivityDay;
	[XmlAttribute("ActivityTime")]
	public string ActivityTime;
}
