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

	/// <summary>The hero of this index becomes the played one: the joystick moves it alone.</summary>
	public void ChangeCharacter(int heroIdx)
	{
		CurPlayCharacterIdx = heroIdx;
		for (int i = 0; i < Hero.Count; i++)
			Hero[i].BJoyStickControl = i == heroIdx;
	}
}
