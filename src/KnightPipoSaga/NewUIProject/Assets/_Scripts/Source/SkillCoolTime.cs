using UnityEngine;

/// <summary>
/// A skill's cool-time: after each use the skill waits this many seconds before it can be used again.
/// </summary>
public class SkillCoolTime : MonoBehaviour
{
    float _coolTime;
    float _useTime;

    public void SetCoolTime(float coolTime)
    {
        _coolTime = coolTime;
        ResetCoolTime();
    }

    public void ResetCoolTime()
    {
        _useTime = Time.time;
    }

    public bool IsCoolTimeEnd
    {
        get { return Time.time - _useTime >= _coolTime; }
    }
}
