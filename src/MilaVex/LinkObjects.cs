/*
 * Holds prefab and atlas references assigned in the scene: damage fonts, HP bars, town object
 * icons, screen effects and UI atlases. Other code reaches them through the static Instance field.
 * Awake registers only the first copy and then deactivates that copy's GameObject, so the holder
 * sits in the scene as an inactive store of references.
 */
using UnityEngine;


public class LinkObjects : MonoBehaviour
{
	/// <summary>
	/// Set only by the first Awake; any later copy leaves it unchanged and keeps its own object
	/// active.
	/// </summary>
	public static LinkObjects Instance;

	public GameObject AdvQuestUIRes;
	public GameObject advQuestWithNoJoyStick;
	public GameObject ApplyEffect;
	public GameObject DamageFont_Blue;
	public GameObject DamageFont_Green;
	public GameObject DamageFont_Red;
	public GameObject HPBarPanel;
	public GameObject BossHpBar;
	public GameObject RankSlotUI;
    public GameObject TownObjectHPBar;
	public UIAtlas HeroAtlas;
	public UIAtlas ItemAtlas;
    public UIAtlas ItemAtlasPlus;
	public UIAtlas PetAtlas;
	public UIAtlas SkillAtlas;
    public UIAtlas GameUIAtlas;
    public UIAtlas GameUIAtlas2;
    public GameObject CriticalText;
    public GameObject CriticalTextPvpTeam;
    public GameObject EvasionText;
    public GameObject TownObjectIcon_Coin;
	public GameObject TownObjectIcon_Iron;
	public GameObject TownObjectIcon_Leather;
	public GameObject TownObjectIcon_Mineral;
	public GameObject TownObjectIcon_Mana;
	public GameObject TownObjectIcon_Wood;
	public GameObject TownObjectIcon_Gate_0;
	public GameObject TownObjectIcon_Gate_1;
	public GameObject TownObjectIcon_Gate_2;
	public GameObject TownObjectIcon_Gate_3;
    public GameObject TownObjectIcon_InvasionBoss;

	public GameObject TownObjectIconGet_Coin;
	public GameObject TownObjectIconGet_Iron;
	public GameObject TownObjectIconGet_Leather;
	public GameObject TownObjectIconGet_Mineral;
	public GameObject TownObjectIconGet_Mana;
	public GameObject TownObjectIconGet_Wood;
	public GameObject CriticalScreenEffect;
	public GameObject DieScreenEffect;
    public GameObject SkillText;
    public GameObject ExclamationMark;
    public GameObject advQuestResultUI;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // The static reference outlives the deactivation, so the fields stay reachable while
            // the object is inactive.
            gameObject.SetActive(false);
        }
    }
}
