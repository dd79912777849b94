/// <summary>
/// Answer about an adventure card pick's cost, holding only a result code.
/// </summary>
public class S2C_AdvPickCardCost
{
	public int result;
};
