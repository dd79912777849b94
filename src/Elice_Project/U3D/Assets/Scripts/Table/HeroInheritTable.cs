/*
 * Reads HeroInherit XML elements into the shared DataList and finds a row by star count. There is
 * no XmlRoot attribute, and the array and item element names are both HeroInherit. Each row lists
 * two currency ID and quantity pairs, an item ID and count, and integer Strengthen, Level,
 * Specialization and Skill values.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

public class HeroInheritTable : Table<HeroInheritTableData>
{
	[XmlArrayAttribute("HeroInherit")]
	[XmlArrayItem("HeroInherit")]
	public HeroInheritTableData[] ContryList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	#region Original Function
	
	/// <summary>
	/// Despite its name, this matches on Star. With no match it logs the same text as the VIP
	/// lookup and returns null.
	/// </summary>
	public static HeroInheritTableData GetPropertyFromGrade(int star)
	{	
		HeroInheritTableData pData = m_table.Find(
			delegate(HeroInheritTableData rhs)
			{
				return rhs.Star == star;
			}
		);
		
		if( pData == null)
		{
			
			Debug.Log(string.Format("There isn't property of Grade" + star + " in VipTable" ));
			return null;
		}
		return pData;
	}
	#endregion
}

public class HeroInheritTableData : BaseProperty
{
	[XmlAttribute("Star")]
	public int Star;
	[XmlAttribute("Currency_ID1")]
	public int Currency_ID1;
	[XmlAttribute("Quantity1")]
	public int Quantity1;
	[XmlAttribute("Currency_ID2")]
	public int Currency_ID2;
	[XmlAttribute("Quantity2")]
	public int Quantity2;
	[XmlAttribute("Item_ID")]
	public int Item_ID;
	[XmlAttribute("ItemNumber")]
	public int ItemNumber;
	[XmlAttribute("Strengthen")]
	public int Strengthen;
	[XmlAttribute("Level")]
	public int Level;
	[XmlAttribute("Specialization")]
	public int Specialization;
	[XmlAttribute("Skill")]
	public int Skill;

}
