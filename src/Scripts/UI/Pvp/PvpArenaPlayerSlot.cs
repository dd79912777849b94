using UnityEngine;

/// <summary>
/// A player of the arena's rank list: hero icon, whether it is the target, the buff it holds and its score.
/// </summary>
public class PvpArenaPlayerSlot : MonoBehaviour
{
	public int _userUID;
	public UISprite _heroIcon;
	public GameObject _selectBG;
	public UISprite _buffIcon;
	public Buff _buffScript;
	public UILabel _score;

	int _battleScore;

	/// <summary>Whether the player is the target of the played hero.</summary>
	public bool IsTarget
	{
		get { return _selectBG.activeSelf; }
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetSelectBG(bool select)
	{
		_selectBG.SetActive(select);
	}

	public void SetBuffIconName(string iconName)
	{
		_buffIcon.spriteName = iconName;
		_buffIcon.gameObject.SetActive(true);
	}

	public void BuffIconOff()
	{
		_buffIcon.gameObject.SetActive(false);
	}

	/// <summary>Adds the points of a PABattleScoreState (kill, assist, death) to the score shown.</summary>
	public void SetPlusScore(int scoreState)
	{
		switch ((PABattleScoreState)scoreState)
		{
			case PABattleScoreState.KILL:
				_battleScore += GlobalTable.GetNote("PvpArenaGetScoreKill");
				break;
			case PABattleScoreState.ASSIST:
				_battleScore += GlobalTable.GetNote("PvpArenaGetScoreAssist");
				break;
			case PABattleScoreState.DIE:
				_battleScore += GlobalTable.GetNote("PvpArenaGetScoreDeath");
				break;
		}
		_score.text = _battleScore.ToString();
	}
}
