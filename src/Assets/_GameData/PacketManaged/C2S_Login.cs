/// <summary>
/// Login body: an account id string, a session string and an int version.
/// </summary>
public class C2S_Login
{
	public string kakaoid;
	public string session;
	public int version;
};
