using UnityEngine;

/// <summary>
/// The world and invasion boss battles: the party fights the boss on the adventure HUD for the boss
/// battle's time, or until the boss dies; the damage dealt goes to the server, and the player goes
/// back to the boss list.
/// </summary>
public class WorldBossBattleManager : BattleModeManager
{
	public const string kWorldBossScene = "WorldBoss";

	/// <summary>
	/// Every Awake overwrites this, so other code reaches whichever manager awoke last.
	/// </summary>
	public static WorldBossBattleManager Instance;

	/// <summary>The damage dealt to the boss in this battle.</summary>
	public int WorldBossDamage;

	Character _boss;
	int _bossStartHp;
	bool _isFighting;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The server let the player fight the invasion boss: the boss battle's scene loads.
	/// </summary>
	public void StartInvasionBossAdventure()
	{
		LoadingUI.Instance.worldBossSubState = LoadingUI.WorldBossSubState.kInvasion;
		LoadingUI.Instance.LoadScene(kWorldBossScene, LoadingUI.LoadingUIState.kWorldBoss);
	}

	/// <summary>The world boss's scene is up: the fight begins, against the boss that the scene holds.</summary>
	public void WorldBossSceneLoadComplete()
	{
		StartFight(Vector3.zero);
	}

	/// <summary>
	/// The invasion boss's scene is up: the boss (its invasion boss table row's monster, with the HP it
	/// has left) and the party are made where the row says, and the fight begins.
	/// </summary>
	public void InvasionBossSceneLoadComplete()
	{
		InvasionBossInfo bossInfo = InvasionBossDetailUI.instance.currBossinfo;
		InvasionBossTableData bossTable = InvasionBossTable.GetProperty(bossInfo.bossid);
		_boss = CharacterManager.Instance.CreateMonster(MonsterTable.GetProperty(bossTable.BossID),
			bossTable.BossCreationPos, bossTable.BossCreationRotate, bossTable.CreationScale);
		_boss._hp = bossInfo.bossHP;
		StartFight(bossTable.BornCreationPos);
	}

	void StartFight(Vector3 partyPosition)
	{
		WorldBossDamage = 0;
		// When _boss is null, as after WorldBossSceneLoadComplete, the start HP is 0 and Update
		// returns at once, so WorldBossDamage stays 0.
		_bossStartHp = _boss != null ? _boss._hp : 0;
		_isFighting = true;
		StartOnHud(BattleTypeEnum.kWorldBoss, partyPosition);
	}

	void Update()
	{
		if (!_isFighting || _boss == null)
			return;

		// Damage is start HP minus current HP, e.g. 5000 - 4200 = 800. The HUD label is refreshed
		// only when that number changes.
		if (_bossStartHp - _boss._hp != WorldBossDamage)
		{
			WorldBossDamage = _bossStartHp - _boss._hp;
			AdvQuestUI.Instance.updateWorldBossIntegralLabel();
		}
		// TrueForAll is true for an empty hero list, so a party with no heroes ends the fight on
		// the first frame.
		if (_boss.IsDead || PlayerManager.Instance.Hero.TrueForAll(hero => hero.IsDead))
			ShowChallengeFailEffect();
	}

	/// <summary>
	/// The fight is over (its time is up, the player gave up, the boss or the party died): the damage
	/// dealt goes to the server, and the HUD goes back to the boss list.
	/// </summary>
	public void ShowChallengeFailEffect()
	{
		// Update calls this every frame while the boss or the party is dead. The flag makes each
		// call after the first return at once, so the end is sent and handled once.
		if (!_isFighting)
			return;

		_isFighting = false;
		PlayerManager.Instance._bBattleStart = false;
		AdvQuestUI.Instance.StopShowTime();

		// Only the invasion fight reports its damage here.
		if (LoadingUI.Instance.worldBossSubState == LoadingUI.WorldBossSubState.kInvasion)
		{
			InvasionBossInfo bossInfo = InvasionBossDetailUI.instance.currBossinfo;
			C2S_InvasionBossBattleEnd sendData = new C2S_InvasionBossBattleEnd();
			sendData.bossid = bossInfo.bossid;
			sendData.seq = bossInfo.seq;
			sendData.boss_userid = bossInfo.boss_userid;
			sendData.damage = WorldBossDamage;

			CPacket packet = new CPacket();
			packet.AddBsonPacket(sendData, PacketType.invasionboss_end);
			ClientSocket.Instance.SendPacket(packet);
		}
		_boss = null;
		BattleManager.Instance.EndBattle();
		AdvQuestUI.Instance.GoBack();
	}
}
