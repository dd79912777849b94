using UnityEngine;

/// <summary>
/// The adventure setup state; its potion cards are shared with the PvP setups.
/// </summary>
public class HeroUIStateAdv : HeroUIStateBase
{
	/// <summary>
	/// A potion card of a setup: the card, the potion it stands for, and whether it is chosen.
	/// </summary>
	public struct Portion
	{
		public HeroPortionCard Card;
		public ItemInfo Info;
		public bool IsSelect;
		public UISprite SelectImg;
	}

	public static HeroUIStateAdv Instance;

	public Portion[] _portions;

	/// <summary>The heroes use their skills on their own in the battle (the setup's check box).</summary>
	public bool IsAutoSkill;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Start: with the adventure points that the quest costs, the friend list opens, to take a friend's
	/// hero along.
	/// </summary>
	public void OnClickStart()
	{
		if (!HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.kStartAdv))
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"));
			return;
		}
		AdvFriendListUI.Instance.Show(QuestManager.Instance.CurCurQuestID);
	}

	/// <summary>No potion is taken along.</summary>
	public void selectNoCard()
	{
		for (int i = 0; i < (_portions == null ? 0 : _portions.Length); i++)
			_portions[i].IsSelect = false;
	}

	/// <summary>The adventure has started: the setup goes with the hero screen.</summary>
	public void HideAfterPacket()
	{
		Hide();
		HeroUIManager.Instance.Hide();
	}

	/// <summary>The uids of the chosen potions, 0 for the others.</summary>
	public int[] GetSelectPortion()
	{
		int[] value = new int[_portions == null ? 0 : _portions.Length];

		for (int i = 0; i < value.Length; i++)
			value[i] = _portions[i].IsSelect && _portions[i].Info != null ? _portions[i].Info.uid : 0;

		return value;
	}
}
