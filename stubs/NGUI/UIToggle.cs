// Stand-in for NGUI (paid Unity plug-in, not served): UIToggle, a check box (the host sets it as an inspector value).
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;
}
