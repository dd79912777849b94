using System.Collections.Generic;

/// <summary>
/// What a hero has grown, as the server sends it for the player's heroes and for other players' alike:
/// level, enchant, awakening, skill levels and specialization.
/// </summary>
public class HeroGrowthInfo
{
	public int level;
	public int enchant;
	public int AwakeLevel;

	/// <summary>
	/// Skill level by skill ID; a skill not listed is at level 0.
	/// </summary>
	public Dictionary<int, int> skill_list;

	/// <summary>
	/// The specialization of attack, defence and HP ([0], [1], [2]); null for none.
	/// </summary>
	public SpecializationTableData[] SpecializeData = new SpecializationTableData[3];

	// The server sends the specialization as a grade of each kind (SpeType 1 attack, 2 defence, 3 HP).
	public int attackLevel
	{
		set { SpecializeData[0] = SpecializationTable.GetPropertyFromLevel(value, 1); }
	}

	public int defenseLevel
	{
		set { SpecializeData[1] = SpecializationTable.GetPropertyFromLevel(value, 2); }
	}

	public int hpLevel
	{
		set { SpecializeData[2] = SpecializationTable.GetPropertyFromLevel(value, 3); }
	}
}
