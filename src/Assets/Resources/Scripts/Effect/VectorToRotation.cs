/*
 * Component holding a ViewVector setting, defaulting to forward, that also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Scripts/Effect/VectorToRotation")]
public class VectorToRotation : MonoBehaviour 
{
	public Vector3		ViewVector = Vector3.forward;
	
}
