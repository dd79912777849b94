using UnityEngine;

/// <summary>
/// The account screen: the player's nickname.
/// </summary>
public class AccountUI : MonoBehaviour
{
	public static AccountUI Instance;

	public UILabel _userNickName;

	void Awake()
	{
		Instance = this;
	}
}
