using UnityEngine;

public class SystemUtil
{
	/// <summary>The object of that name under parent, at any depth (a model's bone), or null.</summary>
	public static GameObject FindChild(Transform parent, string name)
	{
		foreach (Transform child in parent.GetComponentsInChildren<Transform>(true))
		{
			if (child != parent && child.gameObject.name == name)
				return child.gameObject;
		}
		return null;
	}
}
