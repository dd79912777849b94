/*
 * The scene codes have explicit values, and kHeroUI and kMax are both 21, so they compare equal.
 */
using UnityEngine;

public enum SceneType
{ 
	unkonw = -1,

	kShop = 36,
	kHeroUI = 21,
	kAttributeBattle = 15,
    kShard = 20,
	kMax = 21,
}
