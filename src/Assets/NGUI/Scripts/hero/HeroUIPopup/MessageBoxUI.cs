using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The message box: messages wait in turn; each button sends its function to its target.
/// </summary>
public class MessageBoxUI : MonoBehaviour
{
	public static MessageBoxUI Instance;

	public UILabel _label_Message;
	public UIButton _button_Ok;
	public UILabel _label_Ok;
	public UIButton _button_Cancel;
	public UILabel _label_Cancel;
	public UISprite[] _sprite_Items;
	public UILabel[] _label_ItemNums;

	class Message
	{
		public string text;
		public GameObject okTarget;
		public string okFunction;
		public string okText;
		public GameObject cancelTarget;
		public string cancelFunction;
		public string cancelText;
		public List<ItemTableData> items;
		public List<int> itemNums;
	}

	readonly Queue<Message> _messages = new Queue<Message>();
	Message _current;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void PushMessageBox(string message)
	{
		PushMessageBox(message, null, null, null, null, null, null);
	}

	public void PushMessageBox(string message, GameObject target, string functionName)
	{
		PushMessageBox(message, target, functionName, null, null, null, null);
	}

	public void PushMessageBox(string message, GameObject target, string functionName, string buttonText)
	{
		PushMessageBox(message, target, functionName, buttonText, null, null, null);
	}

	public void PushMessageBox(string message, GameObject okTarget, string okFunction, string okText, GameObject cancelTarget, string cancelFunction, string cancelText)
	{
		Push(message, okTarget, okFunction, okText, cancelTarget, cancelFunction, cancelText, new List<ItemTableData>(), new List<int>());
	}

	/// <summary>
	/// The knight duel's rules.
	/// </summary>
	public void PushMessageBoxForKnightTip(string message)
	{
		PushMessageBox(message);
	}

	/// <summary>
	/// A message that shows items with their counts under it.
	/// </summary>
	public void PushMessageBoxDisplayItems(string message, GameObject okTarget, string okFunction, string okText, List<ItemTableData> items, List<int> itemNums, GameObject cancelTarget, string cancelFunction)
	{
		Push(message, okTarget, okFunction, okText, cancelTarget, cancelFunction, null, items, itemNums);
	}

	void Push(string message, GameObject okTarget, string okFunction, string okText, GameObject cancelTarget, string cancelFunction, string cancelText, List<ItemTableData> items, List<int> itemNums)
	{
		Message box = new Message();
		box.text = message;
		box.okTarget = okTarget;
		box.okFunction = okFunction;
		box.okText = okText;
		box.cancelTarget = cancelTarget;
		box.cancelFunction = cancelFunction;
		box.cancelText = cancelText;
		box.items = items;
		box.itemNums = itemNums;
		_messages.Enqueue(box);

		if (_current == null)
		{
			ShowNext();
		}
	}

	public void PushMessageBoxForHeroInfoCheck(string message)
	{
		PushMessageBox(message);
	}

	void ShowNext()
	{
		if (_messages.Count == 0)
		{
			_current = null;
			gameObject.SetActive(false);
			return;
		}

		_current = _messages.Dequeue();
		_label_Message.text = _current.text;
		_label_Ok.text = string.IsNullOrEmpty(_current.okText) ? InGameSystemMessage.GetPropertyFromLanguage("Ok") : _current.okText;
		_button_Cancel.gameObject.SetActive(_current.cancelTarget != null || _current.cancelText != null);
		_label_Cancel.text = _current.cancelText ?? string.Empty;
		for (int i = 0; i < _sprite_Items.Length; i++)
		{
			bool shown = i < _current.items.Count;
			_sprite_Items[i].gameObject.SetActive(shown);
			_sprite_Items[i].spriteName = shown ? _current.items[i].IconID : string.Empty;
			_label_ItemNums[i].text = shown ? _current.itemNums[i].ToString() : string.Empty;
		}
		gameObject.SetActive(true);
	}

	/// <summary>Closes the message shown, as if no button was pressed.</summary>
	public void Hide()
	{
		ShowNext();
	}

	public void OnOkClick()
	{
		Message box = _current;
		ShowNext();
		if (box != null && box.okTarget != null)
		{
			box.okTarget.SendMessage(box.okFunction, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void OnCancelClick()
	{
		Message box = _current;
		ShowNext();
		if (box != null && box.cancelTarget != null)
		{
			box.cancelTarget.SendMessage(box.cancelFunction, SendMessageOptions.DontRequireReceiver);
		}
	}
}
