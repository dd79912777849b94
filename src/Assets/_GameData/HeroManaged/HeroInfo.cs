/// <summary>
/// A hero of the player's, as the server sends it, with the items it wears.
/// </summary>
public class HeroInfo : HeroGrowthInfo
{
	public int uid;
	public int weapon_id;
	public int armor_id;
	public int accessory_id;
	public int attribute_id;

	/// <summary>
	/// The item set that the worn items complete, worked out on the client.
	/// </summary>
	public int SetItemID;

	public int exp;
	public int enchantExp;
	public int enchantPoint;

	/// <summary>
	/// The town building the hero is placed in (0: none), and the mine it works in.
	/// </summary>
	public int town_object_seq;
	public int mineId;

	/// <summary>
	/// Whether a guild battle holds the hero.
	/// </summary>
	public bool IsGuildPVPLock;

	/// <summary>
	/// Whether the hero is chosen to be sold with others.
	/// </summary>
	public bool isSellState;

	/// <summary>
	/// The party the team screen last showed the hero in, and its place there (both from 1; 0: none).
	/// </summary>
	public int[] partyData = new int[2];

	public void PartySet(int team, int index)
	{
		partyData[(int)HeroUIConst.EnumReference.kParty_Team] = team;
		partyData[(int)HeroUIConst.EnumReference.kParty_Index] = index;
	}

	/// <summary>
	/// Whether the hero is in any party.
	/// </summary>
	public bool IsPartyMember()
	{
		int[][] party = HeroInven.Instance.HeroInvenData.party;
		return party != null && System.Array.Exists(party, members => System.Array.IndexOf(members, uid) >= 0);
	}

	/// <summary>
	/// Whether the hero is in the party of that index (from 0).
	/// </summary>
	public bool IsPartyMember(int team)
	{
		int[][] party = HeroInven.Instance.HeroInvenData.party;
		return party != null && 0 <= team && team < party.Length && System.Array.IndexOf(party[team], uid) >= 0;
	}

	/// <summary>
	/// Whether the hero leads the party of that index (from 0).
	/// </summary>
	public bool IsPartyLeader(int team)
	{
		return IsPartyMember(team) && HeroInven.Instance.HeroInvenData.party[team][0] == uid;
	}

	/// <summary>
	/// The skill's row at that grade: the base skill, or its first or second upgrade.
	/// </summary>
	public SkillTableData GetSkillDataFromGrade(int baseSkillID, int grade)
	{
		SkillTableData skill = SkillTable.GetProperty(baseSkillID);
		if (grade == 1)
			return SkillTable.GetProperty(skill.UpSkillID_1);
		if (grade == 2)
			return SkillTable.GetProperty(skill.UpSkillID_2);
		return skill;
	}

	/// <summary>
	/// The hero's row in the evolution table; null when the hero can't evolve.
	/// </summary>
	public HeroEvolutionTableData EvolutionData
	{
		get { return Table<HeroEvolutionTableData>.DataList == null ? null : System.Array.Find(Table<HeroEvolutionTableData>.DataList, data => data.ID == hero_table_id); }
	}

	int _heroTableID;
	HeroTableData _heroTableData;

	public int hero_table_id
	{
		get { return _heroTableID; }
		set
		{
			_heroTableID = value;
			_heroTableData = HeroTable.GetProperty(value);
		}
	}

	public HeroTableData tableData
	{
		get { return _heroTableData; }
	}

	/// <summary>
	/// The level's row: the exp the hero needs to reach the next level.
	/// </summary>
	public LevelTableData _nextLevelData
	{
		get { return LevelTable.GetPropertyFromLevel(level); }
	}
}
