/// <summary>
/// Request to start the guild trial identified by trial_id.
/// </summary>
public class C2S_Guild_Trial_Start
{
	public int trial_id;
};
