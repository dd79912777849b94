/*
 * Destroys its game object LengthFrame/30 seconds after Start, treating LengthFrame as a count of
 * frames at 30 per second.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Effect/DestroyTimer")]
public class DestroyTimer : MonoBehaviour 
{
	
	public float LengthFrame;
	
	private bool b_HadDestroy;

	void Start () 
	{
		// Skips scheduling if DestroyThisWithoutShow already ran before Start.
		if (b_HadDestroy == false)
		{
			Destroy(gameObject, LengthFrame / 30.0f);
		}
	}
	
	public void DestroyThisWithoutShow()
	{
		b_HadDestroy = true;
		Destroy(gameObject, LengthFrame / 30.0f);
	}

}
