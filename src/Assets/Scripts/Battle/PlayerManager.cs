using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's side in a battle: the heroes of the selected party, the one the player plays (the
/// joystick moves it, the skill buttons use its skills) and the team partners beside it.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	public static PlayerManager Instance;

	public List<HeroCharacter> Hero = new List<HeroCharacter>();
	public int CurPlayCharacterIdx;
	public bool _bBattleStart;

	/// <summary>The friend's hero called into an adventure, or null.</summary>
	public HeroCharacter FriendHero { get; private set; }
	/// <summary>The heroes that fight beside the party (a guild quest's), as objects.</summary>
	public List<GameObject> heroePartners = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// A hero's object at the position: the character and its animations, named after its data code
	/// (HeroCharacter takes its DataCode from the name).
	/// </summary>
	public static HeroCharacter CreateHeroObject(HeroTableData heroData, Vector3 position)
	{
		GameObject go = new GameObject(heroData.DataCode);
		go.transform.localPosition = position;
		go.AddComponent<Animation>();
		return go.AddComponent<HeroCharacter>();
	}

	/// <summary>Makes the heroes of the selected party at the position, the first of them played.</summary>
	public void CreatePartyHero(Vector3 position)
	{
		CHeroInvenData heroInven = HeroInven.Instance.HeroInvenData;
		foreach (int heroUID in heroInven.party[heroInven.selectPartyNumber])
		{
			HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(heroUID);
			if (heroInfo == null)
				continue;

			HeroCharacter hero = CreateHeroObject(heroInfo.tableData, position);
			hero._bAuto = true;
			hero.SetHeroData(heroInfo.tableData, heroInfo, Hero.Count);
			Hero.Add(hero);
		}
		ChangeCharacter(0);
	}

	public HeroCharacter GetPlayCharacter()
	{
		return CurPlayCharacterIdx < Hero.Count ? Hero[CurPlayCharacterIdx] : null;
	}

	public bool IsTeamPartner(HeroCharacter hero)
	{
		return hero != GetPlayCharacter() && Hero.Contains(hero);
	}

	/// <summary>The played hero uses its skill of this number (1 to 4) when its cool-time allows.</summary>
	public void UseSkill(int skillNumber)
	{
		HeroCharacter hero = GetPlayCharacter();
		int skillIndex = skillNumber - 1;
		if (!hero.IsEnabledUseSkill(skillIndex))
			return;

		hero.ChangeState(CharacterStateType.eSkill);
		CharacterSkillState skillState = (CharacterSkillState)hero._currentState;
		skillState._skill = hero._skillProperty[skillIndex];
		skillState.SetSkillAni("skill" + skillState._skill.AnimationNumber, skillIndex);
	}

	/// <summary>A guild quest's played hero uses its skill.</summary>
	public void SingleUseSkill(int skillNumber)
	{
		UseSkill(skillNumber);
	}

	/// <summary>The party's heroes use their skills on their own, or not.</summary>
	public void SetAdvAutoSkill(bool isAutoSkill)
	{
		foreach (HeroCharacter hero in Hero)
			hero._isAutoSkill = isAutoSkill;
	}

	/// <summary>
	/// The partners always fight on their own; the played hero too when the battle's auto button is on.
	/// </summary>
	public void ResetPlayAuto()
	{
		bool isAuto;
		switch (BattleManager.Instance.GetCurrentBattleType())
		{
			case BattleTypeEnum.kBattleChallenge:
				isAuto = ChallengeBattleManager.Instance.IsAuto;
				break;
			case BattleTypeEnum.kBatttleTrial:
				isAuto = TrialBattleManager.Instance.IsAuto;
				break;
			case BattleTypeEnum.kGuildQuest:
				isAuto = GuildQuestBattleManager.Instance.IsAuto;
				break;
			case BattleTypeEnum.kGuildPvp:
				isAuto = GuildPVPBattleManager.Instance.IsAuto;
				break;
			case BattleTypeEnum.kWorldBoss:
				isAuto = WorldBossBattleManager.Instance.IsAuto;
				break;
			default:
				isAuto = QuestManager.Instance.IsAuto;
				break;
		}
		for (int i = 0; i < Hero.Count; i++)
			Hero[i]._bAuto = isAuto || i != CurPlayCharacterIdx;
	}

	/// <summary>
	/// The friend's hero that the adventure took along joins the fight beside the played hero, once;
	/// whether it came.
	/// </summary>
	public bool CallFriendHero()
	{
		AdvFriendHeroInfo friend = AdvFriendListUI.Instance._friendHeroInfo;
		if (friend == null || FriendHero != null || GetPlayCharacter() == null)
			return false;

		HeroInfo heroInfo = new HeroInfo();
		heroInfo.uid = friend.uid;
		heroInfo.hero_table_id = friend.hero_table_id;
		heroInfo.level = friend.level;
		FriendHero = CreateHeroObject(heroInfo.tableData, GetPlayCharacter().transform.localPosition);
		FriendHero._isFriendHero = true;
		FriendHero._bAuto = true;
		FriendHero.SetHeroData(heroInfo.tableData, heroInfo, Hero.Count);
		return true;
	}

	public void RemoveFriendHero()
	{
		if (FriendHero != null)
			Destroy(FriendHero.gameObject);
		FriendHero = null;
	}

	public void UseSkillAccessorySkill()
	{
		GetPlayCharacter().UseAccessorySkill();
	}

	/// <summary>The played hero strikes its target, or the nearest enemy, with its base attack.</summary>
	public void UsePvpBaseAttack()
	{
		HeroCharacter hero = GetPlayCharacter();
		if (hero._target == null)
			hero._target = CharacterManager.Instance.GetNearestEnemy(hero);
		hero.BaseAttack();
	}

	public void ClearHero()
	{
		foreach (HeroCharacter hero in Hero)
			Destroy(hero.gameObject);
		Hero.Clear();
		CurPlayCharacterIdx = 0;
	}

	/// <summary>A guild quest's hero of this index becomes the played one.</summary>
	public void GuildQuestChangeCharacter(int heroIdx)
	{
		ChangeCharacter(heroIdx);
	}

	/// <summary>The hero of this index becomes the played one: the joystick moves it alone.</summary>
	public void ChangeCharacter(int heroIdx)
	{
		CurPlayCharacterIdx = heroIdx;
		for (int i = 0; i < Hero.Count; i++)
			Hero[i].BJoyStickControl = i == heroIdx;
	}
}
