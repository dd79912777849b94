// Stand-in for NGUI (paid Unity plug-in, not served): UIPanel, a layer of widgets drawn in the order of its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	int _depth;

	/// <summary>How far the panel's clipped view is scrolled.</summary>
	public Vector2 clipOffset = Vector2.zero;

	/// <summary>The drawing order: a panel of greater depth is drawn over one of lesser depth.</summary>
	public int depth
	{
		get { return _depth; }
		set { _depth = value; }
	}
}
