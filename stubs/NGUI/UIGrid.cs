// Stand-in for NGUI (paid Unity plug-in, not served): UIGrid, which lines its children up in cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	/// <summary>Lines the active children up again. Nothing is drawn here, so their order is all there is.</summary>
	public void Reposition()
	{
	}

	public Transform GetChild(int index)
	{
		return transform.GetChild(index);
	}
}
