/// <summary>
/// What a character is doing.
/// </summary>
public enum CharacterStateType
{
    eIdle = 0,
    eMove,
    eAttack,
    eSkill,
    eWait,
    eHide,
    eDead,
}
