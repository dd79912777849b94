using UnityEngine;

/// <summary>
/// A character using a skill: the skill's animation plays for kSkillAniTime seconds; the skill takes
/// effect as it begins.
/// </summary>
public class CharacterSkillState : CharacterState
{
    public const float kSkillAniTime = 1.0f;

    public SkillTableData _skill;

    readonly Character _owner;

    public CharacterSkillState(Character owner) : base(CharacterStateType.eSkill)
    {
        _owner = owner;
    }

    public void SetSkillAni(string aniName, int skillIndex)
    {
        _owner._skillCoolTime[skillIndex].ResetCoolTime();
        _owner.UseSkillWithoutAnimation(_skill);
    }

    public bool IsAniEnd
    {
        get { return Time.time - _startTime >= kSkillAniTime; }
    }
}
