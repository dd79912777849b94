// Stand-in for NGUI (paid Unity plug-in, not served): UIToggle, a check box (the host sets it as an inspector value).
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>
	/// Unlike NGUI's, setting it here fires no change callbacks.
	/// </summary>
	public bool value;

	/// <summary>Whether a tab of a group may be switched off with none on.</summary>
	public bool optionCanBeNone;
}
