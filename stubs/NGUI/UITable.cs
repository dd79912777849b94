// Stand-in for NGUI (paid Unity plug-in, not served): UITable, which lays its children out in a row, in the order of their names.
using UnityEngine;
using System.Collections.Generic;

public class UITable : MonoBehaviour
{
	/// <summary>Set: lays the children out now.</summary>
	public bool repositionNow
	{
		// Repositions at once, where NGUI's flag waits for the table's next update.
		set
		{
			if (value)
				Reposition();
		}
	}

	/// <summary>Puts the active children side by side from the left, sorted by name, each as wide as its widget.</summary>
	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
				children.Add(child);
		}
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		float x = 0f;
		foreach (Transform child in children)
		{
			UIWidget widget = child.GetComponent<UIWidget>();
			float width = (widget != null ? widget.width : 0) * child.localScale.x;
			child.localPosition = new Vector3(x, child.localPosition.y, child.localPosition.z);
			x += width;
		}
	}
}
