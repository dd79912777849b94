/// <summary>
/// Guild PvP end notice with no fields; the packet type carries the meaning.
/// </summary>
public class C2S_Guild_PVP_End
{
};
