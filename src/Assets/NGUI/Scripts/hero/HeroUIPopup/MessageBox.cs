using UnityEngine;

/// <summary>
/// A box that asks for a text (a new name): its message, its button, and what the button does.
/// </summary>
public class MessageBox : MonoBehaviour
{
	public UILabel _message;
	public UILabel _button;

	System.Action _onOk;

	public void MessageShow(string message, string button, System.Action onOk)
	{
		_message.text = message;
		_button.text = button;
		_onOk = onOk;
		gameObject.SetActive(true);
	}

	public void OnClickOk()
	{
		_onOk();
	}

	public void On_Close()
	{
		gameObject.SetActive(false);
	}
}
