using UnityEngine;

/// <summary>
/// The chat: its full window, and the one-line chat a battle HUD shows.
/// </summary>
public class ChattingUI : MonoBehaviour
{
	public static ChattingUI Instance;

	public GameObject _chatWindow;
	public GameObject _simpleChat;

	void Awake()
	{
		Instance = this;
	}

	public bool IsShow
	{
		get { return _chatWindow.activeSelf; }
	}

	public void Show()
	{
		_chatWindow.SetActive(true);
	}

	public void Hide()
	{
		_chatWindow.SetActive(false);
	}

	public void HideSimpleChat()
	{
		_simpleChat.SetActive(false);
	}
}
