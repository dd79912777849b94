// Stand-in for NGUI (paid Unity plug-in, not served): UIDragCamera, on a widget that drags a
// UIDraggableCamera when the player drags the widget. The host drags nothing.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
