// Stand-in for NGUI (paid Unity plug-in, not served): UITable, which lays its children out in rows and columns.
using UnityEngine;

public class UITable : MonoBehaviour
{
	/// <summary>Lays the active children out again. Nothing is drawn here, so their order is all there is.</summary>
	public void Reposition()
	{
	}
}
