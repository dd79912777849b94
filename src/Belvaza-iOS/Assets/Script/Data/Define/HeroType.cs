using UnityEngine;

/// <summary>
/// HeroTableData.HeroType: the kind of a hero.
/// </summary>
public enum HeroType
{
  /// <summary>
  /// The numbers are explicit, so keep them when adding kinds.
  /// </summary>
  Default = 0,
  Quest = 1,
  Special = 2,
  Material = 3,
  Material_Combine = 4,
}
