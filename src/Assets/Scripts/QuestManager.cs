/// <summary>
/// The adventure battle: whether it is paused, and what it pays.
/// </summary>
public class QuestManager : BattleModeManager
{
	public static QuestManager Instance;

	public bool IsPause;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Whether the bag has room for count more items (of the item type given).</summary>
	public bool EnoughItemCntInBag(int itemType, int count)
	{
		return ItemInven.Instance.ItemBoxCount + count <= UserInfo.Instance.UserInfoData.accountInfo.ItemInvenCount;
	}
}
