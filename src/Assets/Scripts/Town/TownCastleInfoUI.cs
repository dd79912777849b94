using UnityEngine;

/// <summary>
/// The castle's info, with the heroes placed there.
/// </summary>
public class TownCastleInfoUI : MonoBehaviour
{
	public static TownCastleInfoUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show(TownObjectInfo info)
	{
		gameObject.SetActive(true);
	}
}
