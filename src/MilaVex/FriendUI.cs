/*
 * Holds the friend list screen, which is hidden from Awake until Show and hidden again by Hide.
 */
using UnityEngine;

/// <summary>
/// The friend list screen.
/// </summary>
public class FriendUI : MonoBehaviour
{
	public static FriendUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
