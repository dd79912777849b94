/*
 * There are two codes: kSuccess at 0, which is the default, and kNotEnoughPP at 1.
 */
using UnityEngine;

public enum TownDailyBattlePlayStartResult
{
    kSuccess,
    kNotEnoughPP,
}
