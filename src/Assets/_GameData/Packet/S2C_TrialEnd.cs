/// <summary>
/// Trial end answer, holding nothing but a single int result code here.
/// </summary>
public class S2C_TrialEnd
{
	public int result;
};
