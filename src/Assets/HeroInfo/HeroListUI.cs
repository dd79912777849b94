using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of the player's heroes on the team management: a HeroCard for each hero.
/// </summary>
public class HeroListUI : MonoBehaviour
{
	public static HeroListUI Instance;

	public GameObject _root;
	public GameObject _cardPrefab;
	public UIDraggableCamera _heroCardCamera;

	/// <summary>Whether the list comes back as it was when the screen shows again.</summary>
	public bool _isRecovery;

	/// <summary>Whether the list shows every hero with its place, rather than the team shown.</summary>
	public bool IsViewListAll;

	/// <summary>Whether the cards mark the heroes got since the list was last left.</summary>
	public bool IsNewSign;

	/// <summary>
	/// Cards are only ever added, never destroyed; those past the hero count are hidden and reused
	/// on the next update.
	/// </summary>
	readonly List<HeroCard> _cards = new List<HeroCard>();
	readonly HashSet<int> _seenHeroes = new HashSet<int>();

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateSlotList();
	}

	public void Hide()
	{
		// Every hero held now counts as seen, so CheckNewSign is false for them until heroes not
		// yet seen arrive.
		_seenHeroes.UnionWith(HeroInven.Instance.InfoLists.Keys);
		IsNewSign = true;
		gameObject.SetActive(false);
	}

	/// <summary>Hides what the list opened over itself: nothing, as the list opens nothing.</summary>
	public void HideBefore()
	{
	}

	public bool CheckNewSign(HeroInfo hero)
	{
		return !_seenHeroes.Contains(hero.uid);
	}

	/// <summary>Shows a card for each hero, by uid (the card is named after it).</summary>
	public void UpdateSlotList()
	{
		List<HeroInfo> heroes = new List<HeroInfo>(HeroInven.Instance.InfoLists.Values);
		// Ascending uid, so the same hero gets the same card index on each update while the
		// inventory is unchanged.
		heroes.Sort((x, y) => x.uid - y.uid);
		while (_cards.Count < heroes.Count)
			_cards.Add(NGUITools.AddChild(_root, _cardPrefab).GetComponent<HeroCard>());

		for (int i = 0; i < _cards.Count; ++i)
		{
			if (i < heroes.Count)
			{
				_cards[i].gameObject.name = "HeroCard" + heroes[i].uid;
				_cards[i].UpdateCard(heroes[i]);
			}
			else
				_cards[i].Hide();
		}
	}
}
