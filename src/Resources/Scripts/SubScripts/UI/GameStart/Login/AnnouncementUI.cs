using UnityEngine;

/// <summary>
/// The announcement board; closed at login, the login goes on to the server.
/// </summary>
public class AnnouncementUI : MonoBehaviour
{
	public static AnnouncementUI Instance;

	public GameObject btn_exit;

	bool _isLogin;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void Show(AnnouncementType type, bool isLogin)
	{
		_isLogin = isLogin;
		btn_exit.SetActive(true);
		gameObject.SetActive(true);
	}

	public void OnCloseButtonClick()
	{
		gameObject.SetActive(false);
		if (_isLogin && LoginMain.Instance != null)
		{
			LoginMain.Instance.ChangeState(LoginMain.LoginState.kShowServerManager);
		}
	}
}
