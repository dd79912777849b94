/*
 * The enum holds a single constant, kMaxDropMonster, which equals 8.
 */
using UnityEngine;

public enum QuestEnum
{
	kMaxDropMonster = 8
}
