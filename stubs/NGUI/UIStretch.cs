// Stand-in for NGUI (paid Unity plug-in, not served): UIStretch, which sizes its widget to the screen of a camera.
using UnityEngine;

/// <summary>
/// Unlike NGUI's, this stub never sizes its widget.
/// </summary>
public class UIStretch : MonoBehaviour
{
	public Camera uiCamera;
}
