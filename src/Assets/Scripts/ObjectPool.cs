using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps objects that are used again and again (the dropped coins): a returned object waits, switched off.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool Instance;

	// The objects that wait to be used again; a new scene starts with none.
	public static readonly List<GameObject> pool = new List<GameObject>();

	public GameObject _coinPrefab;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>A dropped coin at the position: one that waits, switched on again, or a new one.</summary>
	public InstantCoin GetCoin(Vector3 position)
	{
		// Takes the last waiting object, or makes a new one from the prefab. For a new one, Remove
		// finds nothing to take out.
		GameObject go = pool.Count > 0 ? pool[pool.Count - 1] : Instantiate(_coinPrefab);
		pool.Remove(go);
		go.SetActive(true);
		go.transform.position = position;
		return go.GetComponent<InstantCoin>();
	}

	public void ReturnPool(GameObject go)
	{
		go.SetActive(false);
		// Kept under the pool while it waits.
		go.transform.SetParent(transform);
		pool.Add(go);
	}
}
