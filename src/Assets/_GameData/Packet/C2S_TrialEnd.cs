/// <summary>
/// Trial end report carrying one int, result, and nothing else at all.
/// </summary>
public class C2S_TrialEnd
{
	public int result;
};
