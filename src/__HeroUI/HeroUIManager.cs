using UnityEngine;

/// <summary>
/// The hero screen: keeps its states and shows the one asked for.
/// </summary>
public class HeroUIManager : MonoBehaviour
{
	public static HeroUIManager Instance;

	// The states, in the order of HeroUIConst.StateType.
	public HeroUIStateBase[] _states;

	HeroUIConst.StateType _state = HeroUIConst.StateType.kTeam;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Opens the hero screen on the team management.</summary>
	public void Show()
	{
		SwitchState(HeroUIConst.StateType.kTeam);
	}

	/// <summary>Opens the team management from a mode's setup (content), to set the party it sends.</summary>
	public void Show(HeroUIConst.ContentType content)
	{
		Show();
	}

	public void Hide()
	{
		_states[(int)_state].Hide();
		gameObject.SetActive(false);
	}

	/// <summary>Hides the state shown and shows state.</summary>
	public void SwitchState(HeroUIConst.StateType state)
	{
		gameObject.SetActive(true);
		_states[(int)_state].Hide();
		_state = state;
		_states[(int)_state].Show();
	}

	/// <summary>The state shown: the growth state while it is up over the hero info.</summary>
	public HeroUIConst.StateType GetState()
	{
		if (HeroUIStateUP.Instance != null && HeroUIStateUP.Instance.gameObject.activeSelf)
			return HeroUIConst.StateType.kStateUP;
		return _state;
	}
}
