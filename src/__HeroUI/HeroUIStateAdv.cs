using UnityEngine;

/// <summary>
/// The adventure setup state: the bag's potions on their cards, of which those chosen go along (Adv_Start);
/// its potion cards are shared with the PvP setups.
/// </summary>
public class HeroUIStateAdv : HeroUIStateBase
{
	/// <summary>
	/// A potion card of a setup: the card, the potion it stands for, and whether it is chosen.
	/// </summary>
	public struct Portion
	{
		/// <summary>
		/// A struct: its fields are set in place through _portions[i]; changing a local copy would
		/// not reach the array.
		/// </summary>
		public HeroPortionCard Card;
		public ItemInfo Info;
		public bool IsSelect;
		public UISprite SelectImg;
	}

	public static HeroUIStateAdv Instance;

	public Portion[] _portions;
	public GameObject _portionPrefab;
	public GameObject[] _portionPositions;
	public UISprite[] _selectArrows;

	private const int PORTION_MAX = 4;
	private const int PORTION_TABLE_ID = 8011;

	/// <summary>The heroes use their skills on their own in the battle (the setup's check box).</summary>
	public bool IsAutoSkill;

	void Awake()
	{
		Instance = this;
	}

	public override void Show()
	{
		base.Show();
		Setup();
	}

	/// <summary>The potion cards, made once, show the bag's potions, none chosen.</summary>
	public void Setup()
	{
		// Cards are made only on the first call; later calls only refresh the counts and clear the
		// choices.
		if (_portions == null)
		{
			_portions = new Portion[PORTION_MAX];
			for (int i = 0; i < PORTION_MAX; i++)
			{
				// _portionPositions and _selectArrows need at least PORTION_MAX entries.
				_portions[i].Card = NGUITools.AddChild(_portionPositions[i], _portionPrefab).GetComponentInChildren<HeroPortionCard>();
				_portions[i].Card.UpdateCard(PORTION_TABLE_ID + (i * 10), i, 0);
				_portions[i].SelectImg = _selectArrows[i];
			}
		}

		for (int i = 0; i < PORTION_MAX; i++)
		{
			// Position i holds table id 8011 + 10 * i: 8011, 8021, 8031, 8041.
			int tableId = PORTION_TABLE_ID + (i * 10);
			// This is the first bag item with that table id; with none, Info is null and the count
			// shows 0.
			_portions[i].Info = ItemInven.Instance.ItemInvenData.item.Find(aInfo => aInfo.item_table_id == tableId);
			_portions[i].Card.SetCount(_portions[i].Info != null ? _portions[i].Info.stack_count : 0);
			_portions[i].IsSelect = false;
			_portions[i].SelectImg.gameObject.SetActive(false);
		}
	}

	/// <summary>The potion card at the position is chosen, or left.</summary>
	public void SelectPortion(int position)
	{
		// A card may be chosen with no potion in the bag; GetSelectPortion gives 0 for it.
		_portions[position].IsSelect = !_portions[position].IsSelect;
		_portions[position].SelectImg.gameObject.SetActive(_portions[position].IsSelect);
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
		AdvFriendListUI.Instance.Show(QuestManager.Instance.CurQuestID);
	}

	/// <summary>No potion is taken along.</summary>
	public void selectNoCard()
	{
		for (int i = 0; i < (_portions == null ? 0 : _portions.Length); i++)
		{
			_portions[i].IsSelect = false;
			_portions[i].SelectImg.gameObject.SetActive(false);
		}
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
		// This is empty before Setup first runs; otherwise there is one entry per card, by
		// position.
		int[] value = new int[_portions == null ? 0 : _portions.Length];

		for (int i = 0; i < value.Length; i++)
			value[i] = _portions[i].IsSelect && _portions[i].Info != null ? _portions[i].Info.uid : 0;

		return value;
	}
}
