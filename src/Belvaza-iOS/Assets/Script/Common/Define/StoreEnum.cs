using UnityEngine;

/// <summary>
/// 상점 코드.
/// </summary>
public enum StoreEnum
{
	kMaxSellItemCount = 6,
}
