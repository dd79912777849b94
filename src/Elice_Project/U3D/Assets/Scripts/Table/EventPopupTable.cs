/*
 * Reads EventPopups/EventPopup XML elements into the shared DataList, one row per castle event
 * popup. Each row carries check, open-type and popup-type codes, three store ID fields kept
 * separate rather than in an array, an image name and an AppearOrder value.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

//캐슬이벤트
//캐슬팝업으로 나오는 이벤트(기간한정창,상점) 테이블
[XmlRootAttribute("EventPopupTable")]
public class EventPopupTable : Table<EventPopupTableData>
{
	[XmlArrayAttribute("EventPopups")]
	[XmlArrayItem("EventPopup")]
	public EventPopupTableData[] EventPopupList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class EventPopupTableData : BaseProperty
{
	[XmlAttribute("EventPopupCheck")]
    public int EventPopupCheck;
	[XmlAttribute("PopupOpenType")]
    public int PopupOpenType;
	[XmlAttribute("EventPopupType")]
    public int EventPopupType;
	[XmlAttribute("EventStoreID_1")]
    public int EventStoreID_1;
	[XmlAttribute("EventStoreID_2")]
    public int EventStoreID_2;
	[XmlAttribute("EventStoreID_3")]
    public int EventStoreID_3;
	[XmlAttribute("EventImage")]
    public string EventImage;
	[XmlAttribute("AppearOrder")]
    public int AppearOrder;
	
}
