/*
 * The prologue action kinds are numbered 0 to 4 in declaration order.
 */
using UnityEngine;

public enum PrologueActionTypeEnum
{
	kText,
	kScenePlay,
	kSceneOff,
	kTextClear,
	kPlaySound,
}
