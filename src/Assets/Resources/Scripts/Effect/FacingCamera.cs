/*
 * Turns the object every frame so its forward axis points at the main camera.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Effect/FacingCamera")]
public class FacingCamera : MonoBehaviour 
{	
	void Update ()
	{
		transform.LookAt(Camera.main.transform);
	}
}
