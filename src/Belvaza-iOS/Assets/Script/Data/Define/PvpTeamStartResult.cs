/*
 * The six start codes run from 0 to 5, and kSuccess is zero and the default.
 */
using UnityEngine;

public enum PvpTeamStartResult
{
    kSuccess,
    kEnemyLocked,
    kNotFindItem,
    kNotEnoughPlaypoint,
    kNoMatchPlayer,
    kOverTime,
}
