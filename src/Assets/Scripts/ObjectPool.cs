using UnityEngine;

/// <summary>
/// Keeps objects that are used again and again (the dropped coins): a returned object waits, switched off.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool Intance;

	void Awake()
	{
		Intance = this;
	}

	public void ReturnPool(GameObject go)
	{
		go.SetActive(false);
		go.transform.SetParent(transform);
	}
}
