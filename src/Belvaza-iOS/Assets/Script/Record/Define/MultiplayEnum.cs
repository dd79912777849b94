/*
 * The single member, MultiPlayerId, has the value 0, which is also the default.
 */
using UnityEngine;

public enum eMultiplay
{
	MultiPlayerId,
}
