using UnityEngine;

/// <summary>
/// The hero picture book; a hero fragment's popup opens it on the fragment's hero.
/// </summary>
public class PictureBookUI : MonoBehaviour
{
	public static PictureBookUI Instance;

	public UILabel _heroName;

	/// <summary>Whether the book was opened from a hero fragment.</summary>
	public bool IsFragmentSwitchPicture;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void ShowFragmentHero(HeroTableData hero, HeroCollectionTableData collection)
	{
		_heroName.text = hero.Name;
		gameObject.SetActive(true);
	}
}
