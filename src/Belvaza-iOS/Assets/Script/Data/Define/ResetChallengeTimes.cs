/*
 * The explicit codes run from 0 to 2, and KResetChallengeSuccess is the zero default.
 */
using UnityEngine;

public enum ResetChallengeTimes
{
	KResetChallengeSuccess = 0,
	KNotEnoughDiamond = 1,
	KNotEnoughResetTime = 2,
}
