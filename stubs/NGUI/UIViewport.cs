// Stand-in for NGUI (paid Unity plug-in, not served): UIViewport, which draws a scroll window through a camera of its own.
using UnityEngine;

/// <summary>
/// Unlike NGUI's, this stub never sets its camera's rect.
/// </summary>
public class UIViewport : MonoBehaviour
{
	/// <summary>The UI camera whose view the viewport cuts out.</summary>
	public Camera sourceCamera;
}
