using UnityEngine;

/// <summary>
/// The challenge's data: what the server said of it, and its steps' points.
/// </summary>
public class ChallengeDataInfo : MonoBehaviour
{
	public static ChallengeDataInfo Instance;

	void Awake()
	{
		Instance = this;
	}

	public S2C_ChallengeDataInfo ChallengeDataInfoInServer = new S2C_ChallengeDataInfo();

	/// <summary>The challenge's last step.</summary>
	public int CurChallengeMaxStep
	{
		get { return Table<ChallengeIntegralTableData>.Count; }
	}

	public ChallengeIntegralTableData getChallengeIntegralTableDataByStep(int step)
	{
		return Table<ChallengeIntegralTableData>.TableList.Find(data => data.Number == step);
	}
}
