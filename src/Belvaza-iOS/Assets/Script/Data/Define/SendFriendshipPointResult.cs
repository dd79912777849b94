/*
 * There are two codes: kSuccess at 0, which is the default, and kWaitTime at 1.
 */
using UnityEngine;

public enum SendFriendshipPointResult
{
	kSuccess,
    kWaitTime,
}
