/*
 * Binds TownObjects/TownObject XML elements into the inherited DataList as TownObjectTableData
 * rows. Most attributes map straight onto fields; enum-typed attributes parse from the enum's XML
 * names, and the bool takes XML boolean text. The four skill attributes and BaseSkill are
 * properties that write into the SkillID and BaseAttackID arrays. Field initializers allocate
 * those arrays, so they exist before the serializer calls any setter. This gives code an indexed
 * view of skills while the XML keeps one attribute per skill.
 */
using System.Xml.Serialization;

[XmlRoot("TownObjectTable")]
public class TownObjectTable : Table<TownObjectTableData>
{
    [XmlArray("TownObjects")]
    [XmlArrayItem("TownObject")]
    public TownObjectTableData[] TownObjectList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class TownObjectTableData : BaseProperty
{
    /// <summary>
    /// Text that matches no TownObjectTypeEnum value makes deserialization fail.
    /// </summary>
    [XmlAttribute("TownObjectType")]
    public TownObjectTypeEnum TownObjectType;
    [XmlAttribute("Grade")]
    public int Grade;
    [XmlAttribute("Defense")]
    public int Defense;
    [XmlAttribute("HP")]
    public int HP;
    [XmlAttribute("MakeItem")]
    public int MakeItem;
    [XmlAttribute("MakeCount")]
    public int MakeCount;
    [XmlAttribute("MakeCycle")]
    public int MakeCycle;
    [XmlAttribute("MakeKeep")]
    public int MakeKeep;
    [XmlAttribute("MaxKeep")]
    public int MaxKeep;
    [XmlAttribute("FxScale")]
    public int FxScale;
    [XmlAttribute("ColliderSize")]
    public int ColliderSize;

    [XmlAttribute("DataCode")]
    public string DataCode = string.Empty;
    [XmlAttribute("SubDataCode")]
    public string SubDataCode = string.Empty;

    [XmlAttribute("IconID")]
    public string IconID;
    [XmlAttribute("IconSmallID")]
    public string IconSmallID;
    [XmlAttribute("")]
    public string MaterielIconID;

    [XmlAttribute("UpTime")]
    public int UpTime;
    [XmlAttribute("RansomGold")]
    public int RansomGold;
    [XmlAttribute("UpMoneyCount")]
    public int UpMoneyCount;
    [XmlAttribute("UpJewelCount")]
    public int UpJewelCount;
    [XmlAttribute("GradeUpID")]
    public int GradeUpID;

    [XmlAttribute("Tooltip")]
    public string Tooltip = string.Empty;
    [XmlAttribute("DamageSound")]
    public string DamageSound = string.Empty;


    [XmlAttribute("UIScale")]
    public int UIScale;

    [XmlAttribute("LobbyScale")]
    public int LobbyScale;
    
    [XmlAttribute("MakeType")]
    public MakeItemTypeEnum MakeType;
    
    /// <summary>
    /// XML boolean text: "true", "false", "1" or "0".
    /// </summary>
    [XmlAttribute("ProductionType")]
    public bool ProductionType;
    
    [XmlAttribute("AccountLevel")]
    public int AccountLevel;
    
    [XmlAttribute("MakeItemIconID")]
    public string MakeItemIconID;
    
    [XmlAttribute("ProductionItem")]
    public string ProductionItem = string.Empty;
    [XmlAttribute("ProductionIcon")]
    public string ProductionIcon = string.Empty;
    
    /// <summary>
    /// From here the field names differ from the XML names: Material1 reads UpMaterialID1 and
    /// MaterialCount1 reads UpMaterial1Count. Renaming a field is harmless, but changing an
    /// attribute string leaves the field at 0 for existing data.
    /// </summary>
    [XmlAttribute("UpMaterialID1")]
    public int Material1;

    [XmlAttribute("UpMaterialID2")]
    public int Material2;

    [XmlAttribute("UpMaterialID3")]
    public int Material3;
    
    [XmlAttribute("UpMaterial1Count")]
    public int MaterialCount1;

    [XmlAttribute("UpMaterial2Count")]
    public int MaterialCount2;

    [XmlAttribute("UpMaterial3Count")]
    public int MaterialCount3;
    
    [XmlAttribute("UpNeedJewelCount")]
    public int UpNeedJewelCount;
    
    [XmlAttribute("SkillType")]
    public string SkillType;

    /// <summary>
    /// Backing store for Skill1ID to Skill4ID. It must stay length 4 because those setters index 0
    /// to 3 directly. A row with only Skill2ID="3001" ends up as {0, 3001, 0, 0}.
    /// </summary>
    [XmlIgnore]
    public int[] SkillID = new int[4] { 0,0,0,0 };
    /// <summary>
    /// Single-slot backing store for BaseSkill, allocated up front for the same reason.
    /// </summary>
    [XmlIgnore]
    public int[] BaseAttackID = new int[1];
    
    [XmlAttribute("SightDistance")]
    public float SightDistance;
    
    [XmlAttribute("Attack")]
    public int Attack;
    
    [XmlAttribute("SkillCount")]
    public int SkillCount;

    [XmlAttribute("BaseAttackRate")] 
    public int BaseAttackRate;

    /// <summary>
    /// Reads and writes SkillID[0] rather than a field of its own, so the array and this property
    /// cannot disagree.
    /// </summary>
    [XmlAttribute("Skill1ID")]
    public int SkillID_1
    {
        get { return SkillID[0]; }
        set { SkillID[0] = value; }
    }
    
    [XmlAttribute("Skill2ID")]
    public int SkillID_2
    {
        get { return SkillID[1]; }
        set { SkillID[1] = value; }
    }
    
    [XmlAttribute("Skill3ID")]
    public int SkillID_3
    {
        get { return SkillID[2]; }
        set { SkillID[2] = value; }
    }
    
    [XmlAttribute("Skill4ID")]
    public int SkillID_4
    {
        get { return SkillID[3]; }
        set { SkillID[3] = value; }
    }
    
    [XmlAttribute("BaseSkill")]
    public int BaseSkill
    {
        get { return BaseAttackID[0]; }
        set { BaseAttackID[0] = value; }
    }
    
    [XmlAttribute("MatetialPrice1")]
    public int MatetialPrice1;
    
    [XmlAttribute("MatetialPrice2")]
    public int MatetialPrice2;
    
    [XmlAttribute("StationLevel1")]
    public int StationLevel1;
    
    [XmlAttribute("StationLevel2")]
    public int StationLevel2;
}
