/// <summary>
/// Messages and records that carry the player's account state. S2C_UserInfo is a full snapshot that
/// also holds nested account, quest and area shard data, with lookups by quest id.
/// S2C_UserInfoChange carries partial updates in which every field starts at -1. AccountInfo keeps
/// the level in SecureInt, and setting its hero inventory count can also seed the lobby's earlier
/// count.
/// </summary>
public class S2C_UserInfo
{
	public string nickname;
	public string kakaoid;
	public int gold;
	public int gem;
	public int friendship_point;
	public int vip;

	public int gem_gift;
	public int gem_cash;
	public int honor_point;		// 명예 포인트
	public int boss_point;		// Dungeon 포인트
	public int adv_play_point;	// 원정 포인트
	public long adv_play_point_charge_time;	// 원정 포인트 충전시각
	public int adv_clear_index;	// 원정 클리어 지역인덱스
	public int eliteClearIndex;	// 도전 클리어 인덱스
	public int townBattleIndex;	// 선전포고 클리어 선택지 값
	public int trial_count;		// 시련의 탑
	public AreaBossShard[] areaBossShard; // 기간타파
	public AccountInfo accountInfo;
	public QuestInfo[] questInfos;	// 퀘스트
	public int adv_play_point_next_charge_seconds; // 원정 포인트 충전 남은시간
	public int trial_id;

	/// <summary>
	/// Attack, defence and hp are each stored in a SecureInt and converted by explicit casts on
	/// every get and set.
	/// </summary>
	private SecureInt _attackPoint = new SecureInt();
	public int attackPoint
	{
		get { return (int)_attackPoint; }
		set { _attackPoint = (SecureInt)value; }
	}

	private SecureInt _defencePoint = new SecureInt();
	public int defencePoint
	{
		get { return (int)_defencePoint; }
		set { _defencePoint = (SecureInt)value; }
	}

	private SecureInt _hp = new SecureInt();
	public int hp
	{
		get { return (int)_hp; }
		set { _hp = (SecureInt)value; }
	}

	public QuestInfo GetQuestInfo(int questID)
	{
		// Array.Find returns the first entry whose questID matches, or null if none does. It
		// throws if questInfos is null.
		return System.Array.Find<QuestInfo>(questInfos, (QuestInfo tempQuest) => tempQuest.questID == questID);
	}

	/// <summary>
	/// Returns 0 when no quest matches, so a missing quest reads the same as a reset count of 0.
	/// </summary>
	public int GetQuestInfoRestTimes(int questID)
	{
		QuestInfo questInfo = System.Array.Find<QuestInfo>(questInfos, (QuestInfo tempQuest) => tempQuest.questID == questID);
		if (questInfo != null)
		{
			return questInfo.resetCount;
		}
		return 0;
	}
};

public class S2C_UserInfoChange
{
	/// <summary>
	/// Every field defaults to -1, so a field the message does not set stays -1 rather than 0.
	/// </summary>
	public int gold = -1;
	public int gem = -1;
	public int vip = -1;
	public int friendship_point = -1;
	public int gem_gift = -1;
	public int gem_cash = -1;
	public int honor_point = -1;
	public int adv_play_point = -1;
	public int adv_clear_index = -1;
	public int eliteClearIndex = -1;
	public int trial_count = -1;

	public int attackPoint = -1;
	public int defencePoint = -1;
	public int hp = -1;

	public int level = -1;
	public int exp = -1;
	public int prevLevelExp = -1;
	public int nextLevelExp = -1;
	public int heroInvenCount = -1;
	public int ItemInvenCount = -1;

	public int guild_coin = -1;
};

public class AreaBossShard
{
	public int areaIndex;
	public int shardCount;
	public int getCountNormal;
	public int getCountBoss;
}

public class AccountInfo
{
	SecureInt _level = new SecureInt();
	public int level
	{
		set { _level.Set(value); }
		get { return _level.Get(); }
	}

	public int exp;
	public int nextLevelExp;
	public int prevLevelExp;

	int _heroInvenCount;
	public int heroInvenCount
	{
		set
		{
			// Zero or negative values are ignored and the old count is kept. A positive value also
			// seeds TownLobbyUI.invenCountBefore when both lobby UIs exist and it is not yet above
			// 0. For example, 50 sets it from 0 to 50, and a later 60 leaves it at 50.
			if (0 < value)
			{
				_heroInvenCount = value;
				if (QuestLobbyUI.Instance != null && TownLobbyUI.Instance != null)
				{
					if (TownLobbyUI.Instance.invenCountBefore <= 0)
						TownLobbyUI.Instance.invenCountBefore = value;
				}
			}
		}
		get { return _heroInvenCount; }
	}

	public void UpdateInvenCountBefore()
	{
		// Saves the current hero inventory count under "BeforeInvenCount" in PlayerPrefs. This is
		// separate from the TownLobbyUI field set above.
		UnityEngine.PlayerPrefs.SetInt("BeforeInvenCount", _heroInvenCount);
	}

	public int ItemInvenCount;
	public int InvenTimes;
	public int PetInvenCount;
	public int BuffItemSlotCount;

	public long creattime;
}
