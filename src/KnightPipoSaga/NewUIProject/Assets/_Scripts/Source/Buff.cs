using UnityEngine;

/// <summary>
/// A buff picked up in the arena, on the character that carries it: its skill's options count in the
/// character's points while the buff lasts.
/// </summary>
public class Buff : MonoBehaviour
{
    BuffStructInHero _buff;
    Character _character;

    public void SetBuff(Character character, SkillTableData skill)
    {
        _character = character;
        _buff = new BuffStructInHero();
        _buff._skill = skill;
        _character.BuffListWithHero.Add(_buff);
    }

    void OnDestroy()
    {
        if (_character != null)
            _character.BuffListWithHero.Remove(_buff);
    }
}
