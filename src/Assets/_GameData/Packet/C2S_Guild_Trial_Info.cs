/// <summary>
/// Guild trial info request with an empty body and no parameters.
/// </summary>
public class C2S_Guild_Trial_Info
{
};
