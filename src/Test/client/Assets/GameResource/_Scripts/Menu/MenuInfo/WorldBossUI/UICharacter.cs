using UnityEngine;

/// <summary>
/// A character model shown on a screen instead of in the world.
/// </summary>
public class UICharacter : MonoBehaviour
{
	/// <summary>
	/// Sizes the model's particle effects for the screen.
	/// </summary>
	public void SetParticleScale(float scale)
	{
	}
}
