/*
 * The explicit values are 4 and 5, so zero, the default value, has no name.
 */
using UnityEngine;

public enum UseItemEnum
{
  kConsumeItem = 4,
  kFragmentItem = 5,
}
