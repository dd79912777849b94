using UnityEngine;

/// <summary>
/// A character's current state, and when it began.
/// </summary>
public class CharacterState
{
    public CharacterStateType StateType;
    public float _startTime;

    public CharacterState(CharacterStateType stateType)
    {
        StateType = stateType;
        _startTime = Time.time;
    }
}
