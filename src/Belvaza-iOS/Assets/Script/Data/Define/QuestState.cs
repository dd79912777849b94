/*
 * The six quest states are numbered 0 to 5 in declared order, starting with kIdle.
 */
using UnityEngine;

public enum QuestState
{
	kIdle,
	kWaitLoading,
	kPlaying,
	kWarping,
	kBossAppear,
	kEnd,
}
