// Stand-in for NGUI (paid Unity plug-in, not served): UIDraggableCamera, a camera that the player drags
// to scroll a list. The host drags nothing: the camera stays where its object is put.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
	/// <summary>How fast the drag still moves the camera; the scripts stop it by setting zero.</summary>
	public Vector2 currentMomentum;
}
