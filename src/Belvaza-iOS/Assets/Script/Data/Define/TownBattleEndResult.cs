/*
 * The four end codes run from 0 to 3, and kSuccess is the zero default.
 */
using UnityEngine;

public enum TownBattleEndResult
{
	kSuccess,
	kFail,
	kInvalidSession,
	kHack,
}
