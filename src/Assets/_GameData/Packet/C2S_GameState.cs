/// <summary>
/// Packet body carrying one flag: whether the game is paused or not.
/// </summary>
public class C2S_GameState
{
	public bool isPause;
};
