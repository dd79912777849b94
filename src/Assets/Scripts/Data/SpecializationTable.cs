/*
 * Defines an XML-serialized specialization table whose rows are picked by grade and type. Each row
 * carries an item cost, a success rate, two attribute increments, an icon string, a give-back flag
 * and a growth constant. XmlSerializer fills the inherited DataList through
 * SpecializationTableList.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("Specialization")]
public class SpecializationTable : Table<SpecializationTableData>
{
    [XmlArray("Specialization"), XmlArrayItem("Specialization")]
    public SpecializationTableData[] SpecializationTableList
    {
        get { return DataList; }
        set { DataList = value; }
    }
    /// <summary>
    /// The level argument is matched against SpeGrade, and the row's SpeType must also equal type.
    /// </summary>
    public static SpecializationTableData GetPropertyFromLevel(int level, int type)
    {
        return m_table.Find(rhs =>rhs.SpeGrade == level && rhs.SpeType == type);
    }
}

public class SpecializationTableData : BaseProperty
{
    [XmlAttribute("SpeGrade")]
    public int SpeGrade;   //特训阶段
    [XmlAttribute("SpeType")]
    public int SpeType;   //特训类型
    [XmlAttribute("UseItemN")]
    public int UseItemN;   //消耗道具数量
    [XmlAttribute("SuccessRate")]
    public int SuccessRate;   //特训成功率
    [XmlAttribute("AttAmount1")]
    public int AttAmount1;   //各级主属性増量1
    [XmlAttribute("AttAmount2")]
    public int AttAmount2;   //各级主属性増量2
    /// <summary>
    /// The field is named IconNO, but it is bound to the SpeIcon attribute, so the XML must use
    /// SpeIcon.
    /// </summary>
    [XmlAttribute("SpeIcon")]
    public string IconNO;            //特训所需道具编号
    [XmlAttribute("GiveBackScroll")]
    public int GiveBackScroll;   //特训失败是否返还卷轴
    [XmlAttribute("ConstantRate")]
    public int ConstantRate;     //四维属性増长常数（万分比）

}
