/// <summary>
/// No fields; serialized through CPacket it becomes an empty BSON document.
/// </summary>
public class RewardListItem
{
}
