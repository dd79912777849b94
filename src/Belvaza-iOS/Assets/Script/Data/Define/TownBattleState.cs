/*
 * The six battle states are numbered 0 to 5 in declared order, starting with kIdle.
 */
using UnityEngine;

public enum TownBattleState
{
	kIdle,
	kWaitLoading,
	kWaitStart,
	kPlaying,
	kPause,
	kEnd,
}
