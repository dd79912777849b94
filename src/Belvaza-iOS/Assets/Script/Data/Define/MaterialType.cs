using UnityEngine;

/// <summary>
/// The bag room that a material use asks for (QuestManager.EnoughItemCntInBag's count).
/// </summary>
public enum MaterialType
{
  /// <summary>
  /// Starts at 1, so default(MaterialType), which is 0, names no member.
  /// </summary>
  kHeroResolve = 1,
}
