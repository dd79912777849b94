using UnityEngine;

/// <summary>
/// The transcript boss raid's battle: once its arena is loaded, the skills used are told to the server.
/// </summary>
public class TranscriptBossBattleManager : MonoBehaviour
{
	public static TranscriptBossBattleManager Instance;

	public bool IsArenaLoadComplete;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The raid's arena is up.</summary>
	public void LoadSceneComplete()
	{
		IsArenaLoadComplete = true;
	}

	public void Send_Transcript_Battle_UseSkill(short skillNumber, bool isMonster, bool isSummonHero, int summonHeroID, int userID, int targetUserID, bool targetIsMonster)
	{
		C2S_Transcript_Battle_UseSkill sendData = new C2S_Transcript_Battle_UseSkill();
		sendData.skill_number = skillNumber;
		sendData.is_monster = isMonster;
		sendData.is_summon_hero = isSummonHero;
		sendData.summon_hero_id = summonHeroID;
		sendData.user_uid = userID;
		sendData.target_uid = targetUserID;
		sendData.target_is_monster = targetIsMonster;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Transcript_Battle_UseSkill);
		ClientSocket.Instance.SendPacket(packet);
	}
}
