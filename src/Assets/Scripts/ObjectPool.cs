using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps objects that are used again and again (the dropped coins): a returned object waits, switched off.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool Intance;

	// The objects that wait to be used again; a new scene starts with none.
	public static readonly List<GameObject> pool = new List<GameObject>();

	void Awake()
	{
		Intance = this;
	}

	public void ReturnPool(GameObject go)
	{
		go.SetActive(false);
		go.transform.SetParent(transform);
		pool.Add(go);
	}
}
