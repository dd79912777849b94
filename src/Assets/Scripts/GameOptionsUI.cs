using UnityEngine;

/// <summary>
/// The options screen.
/// </summary>
public class GameOptionsUI : MonoBehaviour
{
	public static GameOptionsUI Instance;

	public GameObject _mycardAccountObj;
	public UILabel _label_MycardAccount;
	public UILabel _label_MycardPassword;

	/// <summary>The battles are played with the on-screen joystick (off: by tapping the field).</summary>
	public bool IsJoystick;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows the account and password of the player's web account.
	/// </summary>
	public void ShowMycardAcccount(string account, string password)
	{
		_label_MycardAccount.text = account;
		_label_MycardPassword.text = password;
		_mycardAccountObj.SetActive(true);
	}
}
