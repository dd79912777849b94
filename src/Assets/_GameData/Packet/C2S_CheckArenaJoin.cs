/// <summary>
/// Request with no fields, sent as an empty BSON document under its packet type.
/// </summary>
public class C2S_CheckArenaJoin
{
};
