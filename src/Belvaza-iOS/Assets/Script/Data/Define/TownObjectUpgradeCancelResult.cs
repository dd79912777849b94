using UnityEngine;

public enum TownObjectUpgradeCancelResult
{
	kSuccess,
    kAlreadyCompleate, // 이미 완성됨.
}
