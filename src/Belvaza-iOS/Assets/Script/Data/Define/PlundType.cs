/*
 * unknown is -1, so the zero default value is plundGrade, not unknown.
 */
using UnityEngine;

public enum PlundType
{
  unknown = -1,
  plundGrade = 0,
  plundReward = 1
}
