using UnityEngine;

/// <summary>
/// The hero screen's 3D models and their effects; a model's animation ends at once.
/// </summary>
public class HeroUIModelManager : MonoBehaviour
{
	public static HeroUIModelManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void SwitchCharAreaEffect(HeroUIConst.ModelType type, bool isOn)
	{
	}

	public void SwitchBackEffect(bool isOn)
	{
	}

	public void TurnOffEffect()
	{
	}

	public void Hide()
	{
	}

	/// <summary>Plays the model's animation; onFinished runs when it ends.</summary>
	public void PlayModelAnimation(int index, EventDelegate onFinished)
	{
		// onFinished runs inside this call, before it returns, so code after the call runs after
		// the callback. A null onFinished throws.
		onFinished.Execute();
	}

	public void DestroyModel(GameObject model)
	{
		// Unity's null check is also true for an object already destroyed, so such a model is
		// skipped.
		if (model != null)
			Destroy(model);
	}
}
