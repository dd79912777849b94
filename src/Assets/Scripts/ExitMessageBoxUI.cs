/*
 * Shows one message box with an OK button and an optional cancel button; each push stores a target
 * object and method name per button, and a click hides the box before sending that method name to
 * its target. Awake hides it until the first push.
 */
using UnityEngine;

/// <summary>
/// The box that asks whether to leave the game, or the battle: each button sends its function to its
/// target.
/// </summary>
public class ExitMessageBoxUI : MonoBehaviour
{
	public static ExitMessageBoxUI Instance;

	public UILabel _label_Message;
	public UILabel _label_Ok;
	public UIButton _button_Cancel;
	public UILabel _label_Cancel;

	GameObject _okTarget;
	string _okFunction;
	GameObject _cancelTarget;
	string _cancelFunction;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void PushMessageBox(string message, GameObject okTarget, string okFunction)
	{
		PushMessageBox(message, okTarget, okFunction, null, null, null, null);
	}

	public void PushMessageBox(string message, GameObject okTarget, string okFunction, string okText, GameObject cancelTarget, string cancelFunction, string cancelText)
	{
		_okTarget = okTarget;
		_okFunction = okFunction;
		_cancelTarget = cancelTarget;
		_cancelFunction = cancelFunction;
		_label_Message.text = message;
		// A null or empty okText falls back to the localized Ok label.
		_label_Ok.text = string.IsNullOrEmpty(okText) ? InGameSystemMessage.GetPropertyFromLanguage("Ok") : okText;
		_button_Cancel.gameObject.SetActive(cancelTarget != null);
		_label_Cancel.text = cancelText ?? string.Empty;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnOkClick()
	{
		// Hiding first lets a handler that pushes another box leave that box shown.
		Hide();
		_okTarget.SendMessage(_okFunction, SendMessageOptions.DontRequireReceiver);
	}

	public void OnCancelClick()
	{
		Hide();
		if (_cancelTarget != null)
			_cancelTarget.SendMessage(_cancelFunction, SendMessageOptions.DontRequireReceiver);
	}
}
