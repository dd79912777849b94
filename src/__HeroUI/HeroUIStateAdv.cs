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

	void Awake()
	{
		Instance = this;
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
