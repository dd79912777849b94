/// <summary>
/// Packet body naming, by uid, the friend hero an adventure takes along.
/// </summary>
public class C2S_Adv_UseFriend
{
	public int uid;
};
