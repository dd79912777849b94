// Stand-in for NGUI (paid Unity plug-in, not served): UIButtonMessage, which sends a message to a target when its object is clicked.
// It names the message that its object's click, press or release sends; no touch reaches the objects here.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
}
