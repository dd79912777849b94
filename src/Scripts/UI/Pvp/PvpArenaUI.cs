using UnityEngine;

/// <summary>
/// The arena's lobby in town: its Ready button opens the arena team setup.
/// </summary>
public class PvpArenaUI : MonoBehaviour
{
	public enum PvpArenaUIState
	{
		kPvpArenaLobby,
		kPvpArenaPlay,
	}

	public static PvpArenaUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		ChangeState(PvpArenaUIState.kPvpArenaLobby);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>The lobby is up in the lobby state; in play the battle's own screen is.</summary>
	public void ChangeState(PvpArenaUIState state)
	{
		gameObject.SetActive(state == PvpArenaUIState.kPvpArenaLobby);
	}

	public void OnClickReady()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpArena);
	}
}
