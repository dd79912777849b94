using UnityEngine;

/// <summary>
/// A buff that a character took (the arena's, a skill's), on the character that carries it: its skill's
/// options count in the character's points while the buff lasts, and it shows over the character.
/// </summary>
public class Buff : MonoBehaviour
{
    BuffStructInHero _buff;
    Character _character;
    ApplyEffect _applyEffect;

    public void SetBuff(Character character, SkillTableData skill)
    {
        _character = character;
        _buff = new BuffStructInHero();
        _buff._skill = skill;
        _character.BuffListWithHero.Add(_buff);

        _applyEffect = NGUITools.AddChild(character.gameObject, LinkObjects.Instance.ApplyEffect).GetComponent<ApplyEffect>();
        _applyEffect.Show(skill.Name);
        _applyEffect.ShowUpArrow(skill.SkillType == SkillType.kDeBuff ? ApplyEffect.ApplyEffectUpDownState.kDown : ApplyEffect.ApplyEffectUpDownState.kUp);
    }

    void OnDestroy()
    {
        if (_character != null)
            _character.BuffListWithHero.Remove(_buff);
        if (_applyEffect != null)
            _applyEffect.DestroyEffect();
    }
}
