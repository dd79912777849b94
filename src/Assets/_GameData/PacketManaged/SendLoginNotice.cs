/// <summary>
/// Login notice request, and its reply with an active flag and image URLs.
/// </summary>
public class C2S_LoginNotice
{
};

public class S2C_LoginNotice
{
	public bool isActive;
	public string[] img_url;
};
