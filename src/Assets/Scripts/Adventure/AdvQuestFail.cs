using UnityEngine;

/// <summary>
/// The adventure's fail notice: its OK leads to the result screen.
/// </summary>
public class AdvQuestFail : MonoBehaviour
{
	public static AdvQuestFail Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnOkButtonClick()
	{
		Hide();
		AdvQuestUI.Instance.ShowQuestResultPanel();
	}
}
