/*
 * Item enchant levels; Level_ZERO, with value 0, is the only one listed.
 */
using UnityEngine;

public enum ItemEnchantLevel
{
  Level_ZERO = 0,
}
