/// <summary>
/// Empty body that UserInfo.SendUserInfo sends to ask for the account data.
/// </summary>
public class C2S_UserInfo
{
};
