using UnityEngine;

/// <summary>
/// The bar at the top of the screens; its state says which screen is up.
/// </summary>
public class TopInfoUI : MonoBehaviour
{
	public static TopInfoUI Instance;

	public enum TopInfoUIState
	{
		kNone = 0,
		kEquipSellAllReady,
		kSpecialize,
		kInvasionBossUI,
		kInvasionBossDetailUI,
		kWorldBossAward,
		kHeroSellAllReady,
		kPvpArena,
		kPvpTeam,
		kPvpTeamResOccupy,
		kKnightDuelUI,
		kGuildUI,
		kHeroUIPvpArena,
		kHeroUIPvpArenaToShop,
		kHeroUIPvpTeam,
		kHeroUIPvpTeamToShop,
		kHeroUITownBattleToShop,
	}

	public TopInfoUIState _state = TopInfoUIState.kNone;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void ChangeState(TopInfoUIState state)
	{
		_state = state;
	}

	/// <summary>
	/// The gem button: the shop, where gems are bought.
	/// </summary>
	public void OnJewelButtonClick()
	{
		ShopUI.Instance.Show();
	}

	/// <summary>
	/// The gold button: the shop, where gold is bought.
	/// </summary>
	public void OnGoldButtonClick()
	{
		ShopUI.Instance.OnClickTopGoldButton();
	}

	/// <summary>
	/// The back button: leaves the screen that the state names for the one before it.
	/// </summary>
	public void OnBackButtonClick()
	{
		switch (_state)
		{
			case TopInfoUIState.kInvasionBossDetailUI:
				InvasionBossDetailUI.instance.Hide();
				InvasionBossUI.Instance.Show();
				break;
			case TopInfoUIState.kInvasionBossUI:
				InvasionBossUI.Instance.Hide();
				Hide();
				break;
			case TopInfoUIState.kHeroSellAllReady:
				_state = TopInfoUIState.kNone;
				break;
		}
	}
}
