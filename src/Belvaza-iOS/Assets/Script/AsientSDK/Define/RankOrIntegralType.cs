/// <summary>
/// Rank is 0 and therefore the default, and Integral is 1.
/// </summary>
public enum RankOrIntegralType
{
	Rank, Integral
}
