/// <summary>
/// Has no fields, so it serializes to an empty document.
/// </summary>
public class HeroPosInfo
{
}
