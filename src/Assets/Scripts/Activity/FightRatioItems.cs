/*
 * Plays a list of rewards on one label, one name and count a second, then hides the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rewards just taken, shown one after another.
/// </summary>
public class FightRatioItems : MonoBehaviour
{
	public static FightRatioItems Instance;

	public UILabel _itemLabel;

	void Awake()
	{
		Instance = this;
	}

	public void StartPlayItemsDes(List<string> names, List<int> counts)
	{
		// A new list stops the one still playing, so two lists never write the label in turn.
		StopAllCoroutines();
		StartCoroutine(PlayItemsDes(names, counts));
	}

	IEnumerator PlayItemsDes(List<string> names, List<int> counts)
	{
		_itemLabel.gameObject.SetActive(true);
		// counts is read at each index of names, so it must be at least as long.
		for (int i = 0; i < names.Count; i++)
		{
			_itemLabel.text = names[i] + " x" + counts[i];
			yield return new WaitForSeconds(1f);
		}
		_itemLabel.gameObject.SetActive(false);
	}
}
