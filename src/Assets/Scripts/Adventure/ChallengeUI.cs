using UnityEngine;

/// <summary>
/// The challenge's screen: the times left today, and its start.
/// </summary>
public class ChallengeUI : MonoBehaviour
{
	public static ChallengeUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public UILabel _timesLabel;

	public void Show()
	{
		_timesLabel.text = ChallengeDataInfo.Instance.ChallengeDataInfoInServer.ChallengeTimes.ToString();
		gameObject.SetActive(true);
	}
}
