/// <summary>
/// Invasion boss info request; no fields, so the serialized body is empty.
/// </summary>
public class C2S_InvasionBossInfo
{
};
