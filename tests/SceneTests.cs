/*
 * Checks that NGUITools.AddChild copies a prefab deeply. The copy goes under the given parent and
 * becomes GameOptionsUI.Instance. Its fields that pointed inside the prefab point inside the copy,
 * while a field that pointed outside still holds the same outside object. The constructor and
 * Dispose reset the engine, so no objects carry over between tests.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests : IDisposable
{
	public SceneTests()
	{
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	[Fact]
	public void ClonedPrefabsFieldsPointIntoTheClone()
	{
		GameObject prefab = new GameObject("GameOptionsUI");
		prefab.SetActive(false);
		GameOptionsUI options = prefab.AddComponent<GameOptionsUI>();
		options._mycardAccountObj = new GameObject("_mycardAccountObj");
		options._mycardAccountObj.transform.SetParent(prefab.transform);
		options._label_MycardAccount = options._mycardAccountObj.AddComponent<UILabel>();
		GameObject outside = new GameObject("Outside");
		options._label_MycardPassword = outside.AddComponent<UILabel>();
		Engine.MakePrefab(prefab);
		GameObject parent = new GameObject("Parent");

		GameOptionsUI copy = NGUITools.AddChild(parent, prefab).GetComponent<GameOptionsUI>();

		Assert.Same(parent.transform, copy.transform.parent);
		Assert.Same(copy, GameOptionsUI.Instance);
		Assert.Same(copy.transform, copy._mycardAccountObj.transform.parent);
		Assert.Same(copy._mycardAccountObj, copy._label_MycardAccount.gameObject);
		Assert.Same(options._label_MycardPassword, copy._label_MycardPassword);
		// Find returns the copy's child, not the prefab's, so the prefab made by MakePrefab is not
		// found by name.
		Assert.Same(copy._mycardAccountObj, GameObject.Find("_mycardAccountObj"));
	}
}
