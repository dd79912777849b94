using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The magic trial being played: its room, its time and the rooms cleared.
/// </summary>
public class MagicTrialManager : MonoBehaviour
{
	public static MagicTrialManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The trial's seconds.</summary>
	public float totalTime;
	public List<int> ComplishedRoomList = new List<int>();
	/// <summary>The room being fought.</summary>
	public MagicTrialTableData CurrentTrialTable;
}
