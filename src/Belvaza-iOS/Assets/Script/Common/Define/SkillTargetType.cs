/*
 * SkillRangeType holds the values 0 and 1, and SkillTargetType numbers its six members from
 * kEnemmy at 0 to kPosition at 5.
 */
using UnityEngine;

public enum SkillRangeType
{
	kTarget,
	kOwner,
}

public enum SkillTargetType
{
	kEnemmy,
	kOwner,
	kParty,
	kPet,
	kSummon,
	kPosition,
}
