/// <summary>
/// Signs in to the platform before the game's own login.
/// </summary>
public class PreLogin
{
	static PreLogin _instance;

	public static PreLogin GetInstance()
	{
		if (_instance == null)
		{
			_instance = new PreLogin();
		}
		return _instance;
	}

	public void Login()
	{
		PlatformAction.GetInstance().InitPlatformContext();
		PlatformContext.Instance.Login(0);
	}
}
