using UnityEngine;

/// <summary>
/// The manager of a battle mode played on the adventure HUD (adventure, challenge, trial, world boss):
/// its auto play and pause, the start of its clock and how it shows, whether it was cleared; and the
/// gold the battle has paid, raised by the money rate of the items the heroes carry.
/// </summary>
public class BattleModeManager : MonoBehaviour
{
	public bool IsPause;
	/// <summary>The played hero fights on its own (the HUD's auto button).</summary>
	public bool IsAuto = true;
	/// <summary>The played hero keeps striking while the base attack button is held.</summary>
	public bool IsAutoNomal;
	/// <summary>The fight has begun: the HUD starts its clock.</summary>
	public bool AdvStart;
	public bool _bQuestClear;

	public int _gold;
	float _goldRate;

	/// <summary>
	/// The battle HUD, made once from its prefab under the UI root (as PvpModeUI makes it), with its
	/// answers registered.
	/// </summary>
	public static void CreateAdvQuestUI()
	{
		if (AdvQuestUI.Instance != null)
			return;

		GameObject obj = NGUITools.AddChild(UIManager.Instance.gameObject,
			GameOptionsUI.Instance.IsJoystick ? LinkObjects.Instance.AdvQuestUIRes : LinkObjects.Instance.advQuestWithNoJoyStick);
		obj.GetComponent<AdvQuestUI>().AddPacket();
	}

	/// <summary>
	/// The mode's scene is up: the party is made at the position, and the fight begins on the HUD.
	/// The battle type is held by both BattleManager and the HUD.
	/// </summary>
	protected void StartOnHud(BattleTypeEnum battleType, Vector3 partyPosition)
	{
		_bQuestClear = false;
		IsPause = false;
		_gold = 0;

		CreateAdvQuestUI();
		BattleManager.Instance.StartBattle(battleType);
		AdvQuestUI.Instance.AdvBattleType = battleType;

		PlayerManager.Instance.CreatePartyHero(partyPosition);
		AdvQuestUI.Instance.SetQuestHeroSlotActive(PlayerManager.Instance.Hero.Count);
		for (int i = 0; i < PlayerManager.Instance.Hero.Count; i++)
			AdvQuestUI.Instance.SetPartyHeroSlot(PlayerManager.Instance.Hero[i], i);

		AdvQuestUI.Instance.ShowQuestUIPanel();
		AdvQuestUI.Instance.PlayStartAni();
		PlayerManager.Instance._bBattleStart = true;
		AdvStart = true;
	}

	public void SetPause(bool isPause)
	{
		IsPause = isPause;
	}

	/// <summary>The battle's time on the HUD.</summary>
	public string QuestShowTime(int seconds)
	{
		return GameUtil.GetTimeString(seconds);
	}

	public void SetGoldRate(float goldRate)
	{
		_goldRate = goldRate;
	}

	// The server pays the experience; the battle keeps no rate of it.
	public void SetExpRate(float expRate)
	{
	}

	public void GetGold(int gold)
	{
		_gold += (int)(gold * (1f + _goldRate));
		AdvQuestUI.Instance.SetGetGold(_gold);
	}
}
