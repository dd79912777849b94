using UnityEngine;

/// <summary>
/// The equipment list that the hero info screen shows.
/// </summary>
public enum CanUseItemType
{
  WeaponList,
  ArmorList,
  AccessoryList,
}
