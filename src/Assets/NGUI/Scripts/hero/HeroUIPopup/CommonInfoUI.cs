using UnityEngine;

public class CommonInfoUI : MonoBehaviour
{
	/// <summary>
	/// Where a hero is got, as the hero table names it.
	/// </summary>
	public enum GetWayEnum
	{
		kNone = 0,
		kDraw,
		kQuest,
		kShop,
	}
}
