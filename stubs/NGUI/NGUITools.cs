// Stand-in for NGUI (paid Unity plug-in, not served): NGUITools, helpers that add children, switch objects on and off and find a layer's camera.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new empty object under parent, at its origin and on its layer.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		return Attach(parent, new GameObject());
	}

	/// <summary>A copy of prefab under parent, at its origin and on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go == null)
			return null;
		return Attach(parent, go);
	}

	static GameObject Attach(GameObject parent, GameObject go)
	{
		if (parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>The first enabled camera on an object of that layer, or null.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		return System.Array.Find(Camera.allCameras, c => c.gameObject.layer == layer);
	}

	/// <summary>Switches go on or off; its children follow it, keeping their own switches.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	/// <summary>Switches go itself on or off.</summary>
	public static void SetActiveSelf(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	/// <summary>Switches each child of go on or off, go itself untouched.</summary>
	public static void SetActiveChildren(GameObject go, bool state)
	{
		if (go == null)
			return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i)
			t.GetChild(i).gameObject.SetActive(state);
	}

	/// <summary>Puts go and everything under it on layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		if (go == null)
			return;
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i)
			SetLayer(t.GetChild(i).gameObject, layer);
	}
}
