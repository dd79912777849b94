/*
 * The join codes run from 0 to 3, and kSuccess at 0 is the default value.
 */
using UnityEngine;

public enum PAJoinResult
{
	kSuccess,
    kNotEnoughPlayPoint,
    kInFriendPlayTime,
    kNotRightTime,
}
