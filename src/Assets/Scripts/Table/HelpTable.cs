/*
 * Binds the Helps/Help XML elements to the shared DataList array and lets the help window pull
 * every entry of one group.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;

//전투도움말
//그룹별로 나눠진 전투도움말
[XmlRootAttribute("HelpTable")]
public class HelpTable : Table<HelpTableData>
{
	[XmlArrayAttribute("Helps")]
	[XmlArrayItem("Help")]
	public HelpTableData[] HelpList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	/// <summary>
	/// Returns null when DataList is null or empty. Otherwise Array.FindAll builds a new array,
	/// which may be empty; for example, rows with groups 1, 2, 1 and groupNum 1 give two entries.
	/// </summary>
	public static HelpTableData[] GetCategoryDatasFromGroup(int groupNum)
	{
		HelpTableData[] helpDatas = null;

		if (null != DataList && 0 < DataList.Length)
		{
			helpDatas = Array.FindAll(DataList, delegate(HelpTableData data) { return data.Group == groupNum; });
		}

		return helpDatas;
	}
}

public class HelpTableData : BaseProperty
{
	[XmlAttribute("Group")]
	public int Group;
	//도우미창에서 버튼아이콘
	[XmlAttribute("IconID")]
	public string IconID;
	//도우미창에서 보여줄 이미지
	[XmlAttribute("ImageName")]
	public string ImageName;
	//도우미창에서 보여줄 설명
	[XmlAttribute("Description")]
	public string Description;
}
