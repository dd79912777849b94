/*
 * A lazily created single instance hands PlatformContext its callbacks. A successful platform
 * login goes on to the game's login, any other status shows the login panel again, and a
 * successful exit or quit ends the game.
 */
using LitJson;

/// <summary>
/// What the game does on the platform's answers: signing in, and leaving the game.
/// </summary>
public class PlatformAction
{
	static PlatformAction _instance;

	public static PlatformAction GetInstance()
	{
		if (_instance == null)
		{
			_instance = new PlatformAction();
		}
		return _instance;
	}

	public void InitPlatformContext()
	{
		// Only the exit and login callbacks are registered; the other slots get null.
		PlatformContext.Instance.InitContext(null, OnExitContext, OnLoginContext, null, null, null, null, null);
	}

	public void InitExitCB()
	{
		PlatformContext.Instance.ExitCallBack(OnExitContext);
	}

	void OnLoginContext(PlatformStatus code, JsonData result)
	{
		if (code == PlatformStatus.Success)
		{
			LoginMain.Instance.OnHSPLogin();
		}
		else
		{
			LoginMain.Instance.ShowLoginPanel(true);
		}
	}

	void OnExitContext(PlatformStatus code, JsonData result)
	{
		if (code == PlatformStatus.Success || code == PlatformStatus.QuitSuccess)
		{
			Main.Instance.OnExitGame();
		}
	}
}
