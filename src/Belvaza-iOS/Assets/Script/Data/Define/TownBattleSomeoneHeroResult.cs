/*
 * There are two codes: kSuccess at 0, which is the default, and kNotFoundUserUID at 1.
 */
using UnityEngine;

public enum TownBattleSomeoneHeroResult
{
	kSuccess,
	kNotFoundUserUID,
}
