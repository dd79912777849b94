/*
 * The explicit values are 0, 1, 11 and 12, so the numbers 2 to 10 have no name.
 */
using UnityEngine;

public enum QuestType
{
  Common  = 0,
  Elite   = 1,

	Attribute = 11,
	Unknow = 12,
}
