using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town battle's list of defences: the rank list is shown in its place, and hides it meanwhile.
/// </summary>
public class TownBattleDefenceListUI : MonoBehaviour
{
	public static TownBattleDefenceListUI Instance;

	public UIDraggableCamera _draggableCamera;
	public List<GameObject> _list = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}
}
