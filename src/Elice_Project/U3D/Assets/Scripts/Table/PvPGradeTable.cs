using System.Xml;
using System.Xml.Serialization;

[XmlRootAttribute("PvPGradeTable")]
public class PvPGradeTable : Table<PvPGradeTableData>
{
	[XmlArrayAttribute("PvPGrades")]
	[XmlArrayItem("PvPGrade")]
	public PvPGradeTableData[] PvPGradeList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

//아레나
//플렁더전 등급
public class PvPGradeTableData : BaseProperty
{
	[XmlAttribute("Name2")]
	public string Name2;	
	[XmlAttribute("Name3")]
	public string Name3;	
	[XmlAttribute("TeamBattleIcon")]
	public string TeamBattleIcon;	//팀전 틀
	[XmlAttribute("ScuffleIcon")]
	public string ScuffleIcon;	//우정전 틀
	[XmlAttribute("PlunderIcon")]
	public string PlunderIcon;	//약탈전 틀
	[XmlAttribute("PlunderGrade")]
	public int PlunderGrade;	//인덱스가 지정되지 않아 표기를 위한 변수
	[XmlAttribute("TeamBattleMinPoint")]
	public int TeamBattleMinPoint;	//팀전 하한치
	[XmlAttribute("ScuffleMinPoint")]
	public int ScuffleMinPoint;	//우정전 하한치
	[XmlAttribute("PlunderMinPoint")]
	public int PlunderMinPoint;	//약탈전 하한치
	[XmlAttribute("TeamBattleMaxPoint")]
	public int TeamBattleMaxPoint;	//팀전 상한치
	[XmlAttribute("ScuffleMaxPoint")]
	public int ScuffleMaxPoint;	//우정전 상한치
	[XmlAttribute("PlunderMaxPoint")]
	public int PlunderMaxPoint;	//약탈전 상한치
	[XmlAttribute("Name4")]
	public string Name4;
	[XmlAttribute("KnightIcon")]
	public string KnightIcon;	//기사단 프레임
	[XmlAttribute("KnightNum")]
	public int KnightNum;		//기사단 표시를 위한 변수
	[XmlIgnore]
	//게임내 변수
	public RankOrIntegralType PvPTeamBattleType;
}
