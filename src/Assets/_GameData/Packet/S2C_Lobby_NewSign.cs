/// <summary>
/// Lobby new-sign message type whose body holds nothing.
/// </summary>
public class S2C_Lobby_NewSign
{
};
