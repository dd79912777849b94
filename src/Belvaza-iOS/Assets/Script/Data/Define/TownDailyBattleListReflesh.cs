/*
 * The four refresh codes run from 0 to 3, and kSuccess is the zero default.
 */
using UnityEngine;

public enum TownDailyBattleListReflesh
{
	kSuccess,
    kNotEnoughGem,
	kAllClear,
	kNotReflesh,
}
