using UnityEngine;

/// <summary>
/// The guild PvP battle, fought for its time.
/// </summary>
public class GuildPVPBattleManager : MonoBehaviour
{
	public static GuildPVPBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The played hero fights on its own.</summary>
	public bool IsAuto = true;
	/// <summary>The fight has begun: the HUD starts its clock.</summary>
	public bool IsShowPVPTime;

	/// <summary>The seconds the battle lasts.</summary>
	public int GuildPVPTotalTime
	{
		get { return GlobalTable.GetNote("GuildPVPTime"); }
	}

	/// <summary>The guild PvP's scene is up: the battle begins, and its clock.</summary>
	public void LoadGuildPVPBattleComplete()
	{
		BattleManager.Instance.StartBattle(BattleTypeEnum.kGuildPvp);
		IsShowPVPTime = true;
	}

	/// <summary>The battle's time on the HUD.</summary>
	public string QuestShowTime(int seconds)
	{
		return GameUtil.GetTimeString(seconds);
	}

	/// <summary>The time is up: the battle ends.</summary>
	public void TimeEnd()
	{
		Send_Guild_PVP_End();
	}

	/// <summary>The battle ends; the server hears of it.</summary>
	public void Send_Guild_PVP_End()
	{
		PlayerManager.Instance._bBattleStart = false;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Guild_PVP_End(), PacketType.Guild_PVP_End);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
