using UnityEngine;

/// <summary>
/// A town object's info, with the heroes placed there.
/// </summary>
public class TownObjectInfoUI : MonoBehaviour
{
	public static TownObjectInfoUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The town object shown.</summary>
	public TownObjectInfo _info;

	public void Show(TownObjectInfo info)
	{
		_info = info;
		gameObject.SetActive(true);
	}
}
