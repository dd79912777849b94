/*
 * The start codes run from 0 to 2, so an unset value reads as kSuccess.
 */
using UnityEngine;

public enum PAStartResult
{
	kSuccess,
	kPvpRoomFull,
	kInvalidSession,
}
