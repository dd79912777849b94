/*
 * Fills one lobby party slot with a hero's level and name from HeroTable and a centered row of
 * grade stars. The slot is shown when the hero exists and hidden otherwise.
 */
using UnityEngine;

public class LobbyHeroSlot : MonoBehaviour
{
	public UILabel _heroInfoLabel;
	public UISprite[] _starIcons;
	public GameObject _heroModelDummy;

	public void SetHeroSlot(int heroID, int level, int idx)
	{
		HeroTableData heroTableData = HeroTable.GetProperty(heroID);
		if (heroTableData != null)
		{
			_heroInfoLabel.text = string.Format("[eeee00]Lv.{0}[-] [ffffff]{1}[-]", level, heroTableData.name);

			// Half the span from the first to the last visible star; for example, Grade 3 and
			// width 20 give an offset of 20, so the stars sit at -20, 0 and 20.
			float starOffsetX = (heroTableData.Grade - 1) * _starIcons[0].width / 2f;

			for (int i = 0; i < _starIcons.Length; i++)
			{
				if (i < heroTableData.Grade)
				{
					_starIcons[i].gameObject.SetActive(true);
					_starIcons[i].gameObject.transform.localPosition = new Vector3(-starOffsetX + i * _starIcons[0].width,
						_starIcons[i].gameObject.transform.localPosition.y, _starIcons[i].gameObject.transform.localPosition.z);
				}
				else
				{
					_starIcons[i].gameObject.SetActive(false);
				}
			}
			

			Show();
		}
		else
		{
			Hide();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	void LoadHeroModel(string dataCode, int idx)
	{
		LobbyBG.Instance.LoadHeroCharacter(dataCode, idx);
	}
}
