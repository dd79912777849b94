/// <summary>
/// Empty request body; the packet type alone tells the server what is asked.
/// </summary>
public class C2S_ChallengeDataInfo
{
};
